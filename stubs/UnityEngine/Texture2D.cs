// Stand-in for UnityEngine's Texture2D (the engine is not available here): holds no pixels.
namespace UnityEngine
{
	public class Texture2D : Object
	{
	}
}
