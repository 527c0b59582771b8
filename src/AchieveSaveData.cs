using System.Collections.Generic;
using AutoGenerator;
using DatabaseExporter;
using Newtonsoft.Json;

/// <summary>
/// Progress of one achievement type. Its tiers are the AchieveData rows of that type in Count
/// order; they are claimed one after another, and a reached tier counts as checked once the
/// player has seen it.
/// </summary>
public class AchieveSaveData : SerializeAble
{
    public AchieveType Type;
    public int AchieveCount;
    public int ClamedTiers;
    public int CheckedTiers;

    private List<AchieveData> Tiers
    {
        get
        {
            List<AchieveData> tiers = DataBaseManager.Instance.AchieveDataRecords.FindAll(tmp => tmp.Type == Type);
            tiers.Sort((x, y) => x.Count.CompareTo(y.Count));
            return tiers;
        }
    }

    private int ReachedTiers
    {
        get { return Tiers.FindAll(tmp => tmp.Count <= AchieveCount).Count; }
    }

    [JsonIgnore]
    public string Icon
    {
        get { return GetProgressAchieve().Icon; }
    }

    public bool IsFinished()
    {
        return ClamedTiers >= Tiers.Count;
    }

    public AchieveData GetLastAchieve()
    {
        List<AchieveData> tiers = Tiers;
        return tiers[tiers.Count - 1];
    }

    /// <summary>
    /// The first unclaimed tier when it is reached, else null.
    /// </summary>
    public AchieveData GetUnclamAchieve()
    {
        return ClamedTiers < ReachedTiers ? Tiers[ClamedTiers] : null;
    }

    /// <summary>
    /// The first unclaimed tier, or the last one once all are claimed.
    /// </summary>
    public AchieveData GetProgressAchieve()
    {
        return IsFinished() ? GetLastAchieve() : Tiers[ClamedTiers];
    }

    /// <summary>
    /// Pays the tier's coins when it is the one waiting to be claimed, and saves.
    /// </summary>
    public void DoClam(AchieveData tier)
    {
        if (tier == null || tier != GetUnclamAchieve())
            return;
        ClamedTiers++;
        Player.Instance.Coin += tier.Coin;
        Player.Instance.SaveArchive();
    }

    public int GetUnclamAchieveCount()
    {
        return ReachedTiers - ClamedTiers;
    }

    public bool IsExitUncheckedAchievement()
    {
        return ReachedTiers > CheckedTiers;
    }

    public void SetAchievementChecked()
    {
        CheckedTiers = ReachedTiers;
    }
}
