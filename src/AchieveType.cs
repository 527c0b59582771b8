namespace AutoGenerator
{
    /// <summary>
    /// Runs from 0 with no gaps: Player indexes its achievement list by this value.
    /// </summary>
    public enum AchieveType
    {
        LevelStars
    }
}
