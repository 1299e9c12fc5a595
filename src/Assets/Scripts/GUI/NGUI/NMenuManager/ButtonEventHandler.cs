using System;
using UnityEngine;

/// <summary>
/// The game's legacy button: raises onTouchUpInside when it is tapped.
/// </summary>
public class ButtonEventHandler : MonoBehaviour
{
	public event EventHandler onTouchUpInside;

	public void TouchUpInside()
	{
		if (onTouchUpInside != null)
		{
			onTouchUpInside(this, EventArgs.Empty);
		}
	}
}
