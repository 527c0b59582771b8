using UnityEngine;

/// <summary>
/// One reward of the battle treasure box: its icon and amount.
/// </summary>
public class TreasureWidget : MonoBehaviour
{
    public UISprite Icon;
    public UILabel Count;
    public AnimationDelay AnimDelay;

    public void FillData(TreasureBoxAlgorithm.TreasureType type, int count)
    {
        Icon.spriteName = "Treasure" + type;
        Count.text = "x" + count;
    }
}
