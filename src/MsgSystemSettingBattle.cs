/// <summary>
/// The battle's settings dialog.
/// </summary>
public class MsgSystemSettingBattle : MsgBoxBase
{
    public override MsgBoxType BoxType
    {
        get { return MsgBoxType.SystemSettingBattle; }
    }

    public void Show()
    {
        ShowBox();
    }
}
