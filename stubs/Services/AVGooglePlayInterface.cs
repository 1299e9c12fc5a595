// Stand-in for the game's Google Play Games wrapper (the service is not available here): never signed in.
public static class AVGooglePlayInterface
{
	public static bool PlusOneShowing = false;

	public static bool IsSignedIn()
	{
		return false;
	}

	public static bool HasSignedIn()
	{
		return false;
	}

	public static void ShowPlusOne()
	{
		PlusOneShowing = true;
	}

	public static void HidePlusOne()
	{
		PlusOneShowing = false;
	}
}
