namespace BuffGenerator
{
    public enum BuffType
    {
        Immune
    }

    /// <summary>
    /// A buff the player holds in battle.
    /// </summary>
    public class BuffData
    {
        public BuffType Type;
    }
}
