/// <summary>
/// A serialisable pair of a level number and its star count.
/// </summary>
public class LevelArchiveData : SerializeAble
{
    public int Level;
    public int Stars;
}
