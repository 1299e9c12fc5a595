// Stand-in for UnityEngine's Collider (the engine is not available here): the host's physics reports touches.
namespace UnityEngine
{
	public class Collider : Component
	{
		public Collider()
		{
			enabled = true;
		}

		public bool enabled { get; set; }
	}
}
