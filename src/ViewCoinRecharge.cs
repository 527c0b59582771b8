/*
 * A view of type CoinRecharge whose Show only opens it.
 */
using UVs.Enums;

public class ViewCoinRecharge : ViewBase
{
    public override ViewType TypeDefine
    {
        get { return ViewType.CoinRecharge; }
    }

    public void Show()
    {
        ShowView();
    }
}
