using System;

/// <summary>
/// Keeps an int or float in memory masked by a random key, so its plain value never sits in
/// memory; converts implicitly to and from the value.
/// </summary>
public struct EncryptData<T> where T : struct
{
    private static readonly Random KeySource = new Random();
    private long mKey;
    private long mValue;

    public EncryptData(T value)
    {
        mKey = KeySource.Next();
        mValue = ToBits(value) ^ mKey;
    }

    public static implicit operator T(EncryptData<T> data)
    {
        long bits = data.mValue ^ data.mKey;
        if (typeof(T) == typeof(float))
            return (T)(object)BitConverter.Int32BitsToSingle((int)bits);
        return (T)Convert.ChangeType(bits, typeof(T));
    }

    public static implicit operator EncryptData<T>(T value)
    {
        return new EncryptData<T>(value);
    }

    private static long ToBits(T value)
    {
        if (value is float)
            return BitConverter.SingleToInt32Bits((float)(object)value);
        return Convert.ToInt64(value);
    }
}
