/// <summary>
/// One leaderboard row: its rank (1 is the top), the player's name and star total.
/// </summary>
public class RankArchive : SerializeAble
{
    public int Rank;
    public string Name;
    public int Stars;
}
