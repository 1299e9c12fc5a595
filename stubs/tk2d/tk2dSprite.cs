// Stand-in for 2D Toolkit's tk2dSprite (the plug-in is not available here).
public class tk2dSprite : tk2dBaseSprite
{
}
