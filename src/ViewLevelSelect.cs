/*
 * A view of type LevelSelect whose Show only opens it.
 */
using UVs.Enums;

public class ViewLevelSelect : ViewBase
{
    public override ViewType TypeDefine
    {
        get { return ViewType.LevelSelect; }
    }

    public void Show(bool fromMain, int level)
    {
        ShowView();
    }
}
