/// <summary>
/// A dialog that shows a message until it is closed.
/// </summary>
public class MsgSuccess : MsgBoxBase
{
    public UILabel Text;

    public override MsgBoxType BoxType
    {
        get { return MsgBoxType.Success; }
    }

    public void Show(string text)
    {
        Text.text = text;
        ShowBox();
    }
}
