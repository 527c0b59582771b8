namespace AutoGenerator
{
    /// <summary>
    /// One tier of an achievement: reached at Count, pays Coin; Description takes the count as {0}.
    /// </summary>
    public class AchieveData
    {
        public AchieveType Type;
        public int Count;
        public int Coin;
        public string Description;
        public string Icon;
    }
}
