// Stand-in for UnityEngine's AnimationState (the engine is not available here): one named blank clip of an Animation.
namespace UnityEngine
{
	public sealed class AnimationState
	{
		internal bool m_Playing;
		internal int m_FramesLeft;

		internal AnimationState(string name)
		{
			this.name = name;
			speed = 1f;
		}

		public string name { get; private set; }
		public float speed { get; set; }
		public WrapMode wrapMode { get; set; }

		// Blank clips have no length: only a looping (or clamped-forever) clip keeps playing.
		internal bool Endless
		{
			get { return wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever; }
		}
	}
}
