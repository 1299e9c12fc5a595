// Stand-in for the game's Game Center wrapper (the service is not available here): never signed in.
public static class AVGameCenterUnity
{
	public static bool IsSignedIn()
	{
		return false;
	}

	public static bool HasSignedIn()
	{
		return false;
	}
}
