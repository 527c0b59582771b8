/*
 * A view of type ChallengSuccess whose Show only opens it.
 */
using UVs.Enums;

public class ViewChallengSuccess : ViewBase
{
    public override ViewType TypeDefine
    {
        get { return ViewType.ChallengSuccess; }
    }

    public void Show()
    {
        ShowView();
    }
}
