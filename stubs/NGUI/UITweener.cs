// Stand-in for NGUI's UITweener (the plug-in is not available here): moves its value over its duration on game time with its easing method.
using System;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
		BounceIn,
		BounceOut,
	}

	public Method method = Method.Linear;
	public float duration = 1f;

	private float m_Factor = 0f;
	private bool m_Forward = true;

	public void Reset()
	{
		m_Factor = m_Forward ? 0f : 1f;
		Sample(m_Factor);
	}

	public void Play(bool forward)
	{
		m_Forward = forward;
		enabled = true;
	}

	protected void Update()
	{
		float step = duration > 0f ? Time.deltaTime / duration : 1f;
		m_Factor = Mathf.Clamp01(m_Factor + (m_Forward ? step : -step));
		Sample(m_Factor);
		if ((m_Forward && m_Factor >= 1f) || (!m_Forward && m_Factor <= 0f))
		{
			enabled = false;
		}
	}

	// Called by each Begin once from and to are set: starts the tween forward from the beginning.
	protected void Restart(float newDuration)
	{
		duration = newDuration;
		m_Forward = true;
		m_Factor = 0f;
		enabled = true;
		if (newDuration <= 0f)
		{
			m_Factor = 1f;
			Sample(1f);
			enabled = false;
		}
	}

	private void Sample(float factor)
	{
		float val = factor;
		if (method == Method.EaseIn)
		{
			val = 1f - (float)Math.Sin(0.5 * Math.PI * (1f - val));
		}
		else if (method == Method.EaseOut)
		{
			val = (float)Math.Sin(0.5 * Math.PI * val);
		}
		else if (method == Method.EaseInOut)
		{
			val = val - (float)(Math.Sin(val * 2.0 * Math.PI) / (2.0 * Math.PI));
		}
		else if (method == Method.BounceIn)
		{
			val = BounceLogic(val);
		}
		else if (method == Method.BounceOut)
		{
			val = 1f - BounceLogic(1f - val);
		}
		OnUpdate(val);
	}

	private float BounceLogic(float val)
	{
		if (val < 0.363636f)
		{
			return 7.5685f * val * val;
		}
		if (val < 0.727272f)
		{
			val -= 0.545454f;
			return 7.5625f * val * val + 0.75f;
		}
		if (val < 0.90909f)
		{
			val -= 0.818181f;
			return 7.5625f * val * val + 0.9375f;
		}
		val -= 0.9545454f;
		return 7.5625f * val * val + 0.984375f;
	}

	protected abstract void OnUpdate(float factor);
}
