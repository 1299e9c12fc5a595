/*
 * Every request goes through GetSource, which returns an idle AudioSource on this object, else
 * stops and reuses the next non-looping one in turn, else adds another. Play then sets that
 * source's clip, loop, pitch and the current sound volume. Sources paused for a video are kept in
 * m_PausedSources. GetSource's first pass skips them until RestoreSound resumes them or StopSound
 * drops them.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Plays the sound effects through a small pool of AudioSources on its object,
/// at the player's sound volume.
/// </summary>
public class AudioManager : MonoBehaviour
{
	public static AudioManager Manager;

	private const int POOL_SIZE = 8;
	private const float PITCH_STEP = 0.05f;
	private const float PITCH_RESET_TIME = 0.5f;

	private List<AudioSource> m_Sources = new List<AudioSource>();
	private List<AudioSource> m_PausedSources = new List<AudioSource>();
	private int m_NextSource = 0;

	private float m_Pitch = 1f;
	private float m_LastPitchTime = -100f;

	public static bool MusicMuted
	{
		get
		{
			return PlayerData.Music <= 0f;
		}
	}

	private void Awake()
	{
		Manager = this;

		for (int i = 0; i < POOL_SIZE; i++)
		{
			m_Sources.Add(gameObject.AddComponent<AudioSource>());
		}
	}

	// a free source, else the oldest one that is not looping
	private AudioSource GetSource()
	{
		for (int i = 0; i < m_Sources.Count; i++)
		{
			// A paused source reports isPlaying false, so without this check a new clip would
			// replace one that RestoreSound is to resume.
			if (!m_Sources[i].isPlaying && !m_PausedSources.Contains(m_Sources[i]))
			{
				return m_Sources[i];
			}
		}

		// m_NextSource persists across calls, so reuse rotates: starting from 0 with all sources
		// busy and none looping, calls take 0, then 1, then 2.
		for (int i = 0; i < m_Sources.Count; i++)
		{
			AudioSource source = m_Sources[m_NextSource];
			m_NextSource = (m_NextSource + 1) % m_Sources.Count;
			if (!source.loop)
			{
				source.Stop();
				return source;
			}
		}

		// Reached only when every source loops.
		AudioSource newSource = gameObject.AddComponent<AudioSource>();
		m_Sources.Add(newSource);
		return newSource;
	}

	private void Play(AudioClip clip, bool loop, float pitch)
	{
		if (clip == null)
		{
			return;
		}

		AudioSource source = GetSource();
		source.clip = clip;
		source.loop = loop;
		source.pitch = pitch;
		source.volume = PlayerData.Sound;
		source.Play();
	}

	public void PlaySound(AudioClip clip)
	{
		Play(clip, false, 1f);
	}

	public void PlaySoundLooping(AudioClip clip)
	{
		Play(clip, true, 1f);
	}

	public void PlaySoundWithIncreasingPitch(AudioClip clip)
	{
		if (clip == null)
		{
			return;
		}

		// Calls at most 0.5 s apart climb by 0.05, so three calls 0.2 s apart play at 1.0, 1.05
		// and 1.10; a longer gap resets the pitch to 1.
		if (Time.time - m_LastPitchTime <= PITCH_RESET_TIME)
		{
			m_Pitch += PITCH_STEP;
		}
		else
		{
			m_Pitch = 1f;
		}
		m_LastPitchTime = Time.time;

		Play(clip, false, m_Pitch);
	}

	public void StopSound(AudioClip clip)
	{
		if (clip == null)
		{
			return;
		}

		for (int i = 0; i < m_Sources.Count; i++)
		{
			if (m_Sources[i].clip == clip)
			{
				m_Sources[i].Stop();
				m_Sources[i].loop = false;
				// Leaving the paused list keeps RestoreSound from restarting a clip stopped during
				// a video.
				m_PausedSources.Remove(m_Sources[i]);
			}
		}
	}

	public void PauseSoundForVideo()
	{
		for (int i = 0; i < m_Sources.Count; i++)
		{
			if (m_Sources[i].isPlaying)
			{
				m_Sources[i].Pause();
				m_PausedSources.Add(m_Sources[i]);
			}
		}
	}

	public void RestoreSound()
	{
		for (int i = 0; i < m_PausedSources.Count; i++)
		{
			m_PausedSources[i].Play();
		}
		m_PausedSources.Clear();
	}
}
