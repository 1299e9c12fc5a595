// Stand-in for UnityEngine's Animation (the engine is not available here): plays blank named clips;
// a clip played counts as playing for the rest of that frame and the next, unless it loops.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animation : Behaviour, IEnumerable
	{
		public static List<string> StartedLog = new List<string>();
		internal static List<Animation> s_Playing = new List<Animation>();

		private List<AnimationState> m_States = new List<AnimationState>();
		private List<string> m_Queue = new List<string>();

		public AnimationState this[string name]
		{
			get
			{
				foreach (AnimationState state in m_States)
				{
					if (state.name == name)
					{
						return state;
					}
				}
				// An unknown name creates and keeps a new state here, whereas Unity's indexer
				// returns null for a clip the component does not hold.
				AnimationState created = new AnimationState(name);
				m_States.Add(created);
				return created;
			}
		}

		public bool isPlaying
		{
			get
			{
				foreach (AnimationState state in m_States)
				{
					if (state.m_Playing)
					{
						return true;
					}
				}
				return false;
			}
		}

		public bool Play(string animation)
		{
			AnimationState target = this[animation];
			foreach (AnimationState state in m_States)
			{
				if (state != target)
				{
					state.m_Playing = false;
				}
			}
			m_Queue.Clear();
			if (!target.m_Playing)
			{
				Begin(target);
			}
			// Always true here; Unity returns false when no clip of that name exists.
			return true;
		}

		public void CrossFade(string animation)
		{
			// Switches at once with no blending, unlike Unity, which fades the clip in over time.
			Play(animation);
		}

		public AnimationState PlayQueued(string animation)
		{
			AnimationState target = this[animation];
			if (isPlaying)
			{
				m_Queue.Add(animation);
			}
			else
			{
				Begin(target);
			}
			return target;
		}

		public bool IsPlaying(string name)
		{
			foreach (AnimationState state in m_States)
			{
				if (state.name == name)
				{
					return state.m_Playing;
				}
			}
			return false;
		}

		public void Stop()
		{
			foreach (AnimationState state in m_States)
			{
				state.m_Playing = false;
			}
			m_Queue.Clear();
		}

		public void Rewind(string name)
		{
			this[name].m_FramesLeft = Scene.s_InFrame ? 2 : 1;
		}

		public IEnumerator GetEnumerator()
		{
			return m_States.ToArray().GetEnumerator();
		}

		private void Begin(AnimationState state)
		{
			state.m_Playing = true;
			state.m_FramesLeft = Scene.s_InFrame ? 2 : 1;
			StartedLog.Add(name + ":" + state.name);
			if (!s_Playing.Contains(this))
			{
				s_Playing.Add(this);
			}
		}

		// End of each frame: clips that do not loop run out; queued clips start when nothing else plays.
		internal static void Tick()
		{
			foreach (Animation animation in s_Playing.ToArray())
			{
				if (animation.m_Destroyed)
				{
					s_Playing.Remove(animation);
					continue;
				}
				foreach (AnimationState state in animation.m_States)
				{
					if (state.m_Playing && !state.Endless && state.speed != 0f)
					{
						state.m_FramesLeft--;
						if (state.m_FramesLeft <= 0)
						{
							state.m_Playing = false;
						}
					}
				}
				if (!animation.isPlaying && animation.m_Queue.Count > 0)
				{
					string next = animation.m_Queue[0];
					animation.m_Queue.RemoveAt(0);
					animation.Begin(animation[next]);
				}
				if (!animation.isPlaying)
				{
					s_Playing.Remove(animation);
				}
			}
		}

		internal override Component CloneFor(GameObject owner)
		{
			Animation copy = (Animation)base.CloneFor(owner);
			copy.m_States = new List<AnimationState>();
			foreach (AnimationState state in m_States)
			{
				AnimationState cloned = copy[state.name];
				cloned.speed = state.speed;
				cloned.wrapMode = state.wrapMode;
			}
			copy.m_Queue = new List<string>();
			return copy;
		}
	}
}
