// Stand-in for UnityEngine's Coroutine (the engine is not available here).
using System;
using System.Collections;

namespace UnityEngine
{
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal bool m_Done;
		internal int m_WaitFrame;
		internal double m_ResumeTime;
		internal bool m_EndOfFrame;
		internal Coroutine m_WaitFor;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			m_Owner = owner;
			m_Routine = routine;
		}

		// Ready to resume in the frame's coroutine pass (after Update).
		internal bool IsReady()
		{
			if (m_Done || m_EndOfFrame || Time.s_FrameCount <= m_WaitFrame)
			{
				return false;
			}
			if (m_WaitFor != null && !m_WaitFor.m_Done)
			{
				return false;
			}
			return Time.s_Time >= m_ResumeTime - 0.00001;
		}

		// Runs the routine up to its next yield and notes what it waits for.
		internal void Step()
		{
			bool more;
			try
			{
				more = m_Routine.MoveNext();
			}
			catch (Exception e)
			{
				Scene.LogException(e);
				more = false;
			}
			if (!more || m_Done)
			{
				m_Done = true;
				return;
			}
			object current = m_Routine.Current;
			m_WaitFrame = Time.s_FrameCount;
			m_ResumeTime = 0;
			m_EndOfFrame = current is WaitForEndOfFrame;
			m_WaitFor = current as Coroutine;
			WaitForSeconds wait = current as WaitForSeconds;
			if (wait != null)
			{
				m_ResumeTime = Time.s_Time + wait.m_Seconds;
			}
		}
	}
}
