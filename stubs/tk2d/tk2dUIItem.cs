// Stand-in for 2D Toolkit's tk2dUIItem, a tappable UI item (the plug-in is not available here).
using System;
using UnityEngine;

public class tk2dUIItem : MonoBehaviour
{
	public event Action OnClick;

	public void SimulateClick()
	{
		if (OnClick != null)
		{
			OnClick();
		}
	}
}
