// Stand-in for 2D Toolkit's tk2dClippedSprite (the plug-in is not available here): holds its clip rectangle.
using UnityEngine;

public class tk2dClippedSprite : tk2dBaseSprite
{
	private Rect m_ClipRect = new Rect(0f, 0f, 1f, 1f);

	public Rect ClipRect
	{
		get { return m_ClipRect; }
		set { m_ClipRect = value; }
	}
}
