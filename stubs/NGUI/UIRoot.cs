// Stand-in for NGUI's UIRoot (the plug-in is not available here).
using UnityEngine;

public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;
}
