// Stand-in for UnityEngine's AudioClip (the engine is not available here): a blank sound known by its name.
namespace UnityEngine
{
	public sealed class AudioClip : Object
	{
	}
}
