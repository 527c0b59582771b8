/*
 * A view of type BuyTreasureBox whose Show only opens it.
 */
using UVs.Enums;

public class ViewBuyTreasureBox : ViewBase
{
    public override ViewType TypeDefine
    {
        get { return ViewType.BuyTreasureBox; }
    }

    public void Show()
    {
        ShowView();
    }
}
