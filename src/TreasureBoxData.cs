using System;

/// <summary>
/// The daily free treasure boxes: a new day renews PrimeFreeTimesleft; LastPrimeFreeTimestamp is
/// when the last free box was opened, in GameTimer's seconds.
/// </summary>
public class TreasureBoxData : SerializeAble
{
    public const int DailyFreeTimes = 3;

    public long LastPrimeFreeTimestamp;
    public int PrimeFreeTimesleft = DailyFreeTimes;
    public string FreeDay = DateTime.Now.ToString("yyyyMMdd");

    public void CheckFreeLeftInfo()
    {
        string today = DateTime.Now.ToString("yyyyMMdd");
        if (FreeDay != today)
        {
            FreeDay = today;
            PrimeFreeTimesleft = DailyFreeTimes;
        }
    }
}
