namespace AutoGenerator
{
    /// <summary>
    /// One weapon of the exported database.
    /// </summary>
    public class WeaponData
    {
        public WeaponID ID;
        public string Name;
        public string Model;
        public WeaponQuality Quality;
        public WeaponType Type;
        public int UnlockPrice;
        public int MaxLevel;
        public int LevelUpCost;
    }
}
