// Stand-in for NGUI's UILabel: shows a text.
public class UILabel : UIWidget
{
	public string text;
}
