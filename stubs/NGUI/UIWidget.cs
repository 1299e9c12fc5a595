// Stand-in for NGUI's UIWidget (the plug-in is not available here): holds its colour and alpha.
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	private Color m_Color = Color.white;

	public Color color
	{
		get { return m_Color; }
		set { m_Color = value; }
	}

	public float alpha
	{
		get { return m_Color.a; }
		set { m_Color.a = value; }
	}
}
