// Stand-in for NGUI's UISprite: shows sprite spriteName.
public class UISprite : UIWidget
{
	public string spriteName;
}
