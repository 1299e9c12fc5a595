// Stand-in for UnityEngine's WaitForEndOfFrame (the engine is not available here).
namespace UnityEngine
{
	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}
}
