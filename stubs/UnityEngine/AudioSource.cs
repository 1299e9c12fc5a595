// Stand-in for UnityEngine's AudioSource (the engine is not available here): clips are blank, so a clip
// that does not loop plays for the rest of that frame and the next; each clip started is noted in StartedLog.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public static List<string> StartedLog = new List<string>();

		private float m_Volume = 1f;
		private bool m_Playing;
		private int m_PlayedFrame;

		public AudioSource()
		{
			pitch = 1f;
		}

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float pitch { get; set; }

		public bool isPlaying
		{
			get { return m_Playing && (loop || Time.s_FrameCount <= m_PlayedFrame + 1); }
		}

		public float volume
		{
			get { return m_Volume; }
			set { m_Volume = Mathf.Clamp01(value); }
		}

		public void Play()
		{
			if (clip == null)
			{
				return;
			}
			m_Playing = true;
			m_PlayedFrame = Time.s_FrameCount;
			StartedLog.Add(clip.name);
		}

		public void Stop()
		{
			m_Playing = false;
		}

		public void Pause()
		{
			m_Playing = false;
		}
	}
}
