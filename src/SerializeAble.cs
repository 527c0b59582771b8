using Newtonsoft.Json;

/// <summary>
/// Base of the archive records: their public fields are written as JSON text. The version is the
/// archive's, for records whose layout changes between versions.
/// </summary>
public class SerializeAble
{
    public string Serialize()
    {
        return JsonConvert.SerializeObject(this);
    }

    public static string SerializeArray<T>(T[] array) where T : SerializeAble
    {
        return JsonConvert.SerializeObject(array);
    }

    public static T[] UnserializeArray<T>(string text, int version) where T : SerializeAble
    {
        return JsonConvert.DeserializeObject<T[]>(text);
    }

    public static T Unserilize<T>(string text, int version) where T : SerializeAble
    {
        return JsonConvert.DeserializeObject<T>(text);
    }
}
