// Stand-in for 2D Toolkit's tk2dUIScrollableArea (the plug-in is not available here): holds its content length and scroll percent.
using UnityEngine;

public class tk2dUIScrollableArea : MonoBehaviour
{
	private float m_ContentLength = 0f;
	private float m_Percent = 0f;

	public float ContentLength
	{
		get { return m_ContentLength; }
		set { m_ContentLength = value; }
	}

	public void SetScrollPercentWithoutEvent(float newScrollPercent)
	{
		m_Percent = newScrollPercent;
	}
}
