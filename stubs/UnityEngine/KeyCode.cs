// Stand-in for UnityEngine's KeyCode (the engine is not available here): Escape is the device's back key.
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27
	}
}
