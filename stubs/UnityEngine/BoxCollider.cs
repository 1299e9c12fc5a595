// Stand-in for UnityEngine's BoxCollider (the engine is not available here).
namespace UnityEngine
{
	public class BoxCollider : Collider
	{
	}
}
