// Stand-in for UnityEngine's AudioSource (the engine is not available here): clips are blank;
// each clip started is noted in StartedLog for the host to print.
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioSource : Behaviour
	{
		public static List<string> StartedLog = new List<string>();

		private float m_Volume = 1f;

		public AudioSource()
		{
			pitch = 1f;
		}

		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public float pitch { get; set; }
		public bool isPlaying { get; private set; }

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
			isPlaying = true;
			StartedLog.Add(clip.name);
		}

		public void PlayOneShot(AudioClip clip)
		{
			if (clip != null)
			{
				StartedLog.Add(clip.name);
			}
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void Pause()
		{
			isPlaying = false;
		}
	}
}
