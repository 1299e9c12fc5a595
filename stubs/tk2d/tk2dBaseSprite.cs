// Stand-in for 2D Toolkit's tk2dBaseSprite (the plug-in is not available here): holds its scale.
using UnityEngine;

public class tk2dBaseSprite : MonoBehaviour
{
	private Vector3 m_Scale = Vector3.one;

	public Vector3 scale
	{
		get { return m_Scale; }
		set { m_Scale = value; }
	}
}
