// Stand-in for NGUI 2's UITiledSprite (the plug-in is not available here).
public class UITiledSprite : UISprite
{
}
