/*
 * Holds one weapon's saved state, its unlock flag and three attribute levels, and reads quality,
 * type, unlock price, cost and MaxLevel from the weapon data row with the same ID, searched again
 * on every access. GetLevel and SetLevel map an attribute kind to its field; any kind other than
 * Speed or Damage uses RangeLevel.
 */
using AutoGenerator;
using DatabaseExporter;
using Newtonsoft.Json;

/// <summary>
/// The player's copy of one weapon: whether it is unlocked and the level of each attribute, from
/// 1 up to its data's MaxLevel.
/// </summary>
public class WeaponArchiveData : SerializeAble
{
    public WeaponID ID;
    public int SpeedLevel;
    public int DamageLevel;
    public int RangeLevel;
    public bool Unlocked;

    /// <summary>
    /// JsonIgnore keeps the looked-up data out of the saved JSON, so the archive stores only ID,
    /// levels and the unlock flag.
    /// </summary>
    [JsonIgnore]
    public WeaponData PrototypeData
    {
        get { return DataBaseManager.Instance.WeaponDataRecords.Find(tmp => tmp.ID == ID); }
    }

    [JsonIgnore]
    public WeaponQuality Quality
    {
        get { return PrototypeData.Quality; }
    }

    [JsonIgnore]
    public WeaponType Type
    {
        get { return PrototypeData.Type; }
    }

    public void UnlockWeapon()
    {
        Unlocked = true;
    }

    public int GetUnlockPrice()
    {
        return PrototypeData.UnlockPrice;
    }

    public int GetLevel(WeaponValueType type)
    {
        switch (type)
        {
            case WeaponValueType.Speed:
                return SpeedLevel;
            case WeaponValueType.Damage:
                return DamageLevel;
            default:
                return RangeLevel;
        }
    }

    public bool IsTopLevel(WeaponValueType type)
    {
        return GetLevel(type) >= PrototypeData.MaxLevel;
    }

    /// <summary>
    /// The next level costs the data's LevelUpCost times the current level; nothing at the top.
    /// </summary>
    public int GetCurrentLevelUpCost(WeaponValueType type)
    {
        if (IsTopLevel(type))
            return 0;
        // For example, LevelUpCost 50 at level 3 gives 150 coins for level 4.
        return PrototypeData.LevelUpCost * GetLevel(type);
    }

    public void LevelUp(WeaponValueType type)
    {
        // The check keeps a level from passing MaxLevel, so repeated calls at the top change
        // nothing.
        if (!IsTopLevel(type))
            SetLevel(type, GetLevel(type) + 1);
    }

    public void LevelUpAllToTop()
    {
        // Sets all three levels to MaxLevel and changes no coins.
        SpeedLevel = DamageLevel = RangeLevel = PrototypeData.MaxLevel;
    }

    private void SetLevel(WeaponValueType type, int level)
    {
        switch (type)
        {
            case WeaponValueType.Speed:
                SpeedLevel = level;
                break;
            case WeaponValueType.Damage:
                DamageLevel = level;
                break;
            default:
                RangeLevel = level;
                break;
        }
    }
}
