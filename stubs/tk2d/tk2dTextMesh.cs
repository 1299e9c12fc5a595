// Stand-in for 2D Toolkit's tk2dTextMesh (the plug-in is not available here): holds its text and scale.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	private string m_Text = "";
	private Vector3 m_Scale = Vector3.one;

	public string text
	{
		get { return m_Text; }
		set { m_Text = value; }
	}

	public Vector3 scale
	{
		get { return m_Scale; }
		set { m_Scale = value; }
	}
}
