// Stand-in for the game's app-store ratings helper (the store is not available here).
using UnityEngine;

public class AVRatingsManager : MonoBehaviour
{
	public static AVRatingsManager Manager;

	private void Awake()
	{
		Manager = this;
	}

	public string GetVersion()
	{
		return "1.0";
	}
}
