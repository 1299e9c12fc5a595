// Stand-in for NGUI's UISprite (the plug-in is not available here).
public class UISprite : UIWidget
{
}
