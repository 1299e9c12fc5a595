// Stand-in for UnityEngine's YieldInstruction (the engine is not available here).
namespace UnityEngine
{
	public class YieldInstruction
	{
	}
}
