using UnityEngine;

/// <summary>
/// One leaderboard row; the player's own row is highlighted.
/// </summary>
public class RankWidget : MonoBehaviour
{
    public UILabel Rank;
    public UILabel Name;
    public UILabel Stars;
    public GameObject SelfHighlight;

    public void FillData(RankArchive data, bool isSelf)
    {
        Rank.text = data.Rank.ToString();
        Name.text = data.Name;
        Stars.text = data.Stars.ToString();
        SelfHighlight.SetActive(isSelf);
    }
}
