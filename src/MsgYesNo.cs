/// <summary>
/// A dialog that shows a message until it is closed.
/// </summary>
public class MsgYesNo : MsgBoxBase
{
    public UILabel Text;

    public override MsgBoxType BoxType
    {
        get { return MsgBoxType.YesNo; }
    }

    public void Show(string text)
    {
        Text.text = text;
        ShowBox();
    }
}
