// Stand-in for the game's house-ad renderer (the ad service is not available here): a click-through opens nothing, it is only counted.
using UnityEngine;

public class AVAdRenderer : MonoBehaviour
{
	public int Clicks = 0;

	public void Click()
	{
		Clicks++;
	}
}
