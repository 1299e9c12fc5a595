// Driver of the engine stand-in (Unity's player loop is not available here): the host and tests run frames with it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Scene
	{
		/// <summary>
		/// Every Frame advances Time by this fixed step, 1/30 s unless changed, and Clear puts it
		/// back. Unity instead measures each frame's real duration.
		/// </summary>
		public const float DefaultFrameStep = 1f / 30f;
		public static float FrameStep = DefaultFrameStep;

		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		internal static List<Object> s_PendingDestroy = new List<Object>();
		internal static bool s_InFrame;

		public static void Frame()
		{
			s_InFrame = true;
			Time.s_FrameCount++;
			Time.s_DeltaTime = FrameStep;
			Time.s_Time += FrameStep;
			Input.NextFrame();
			for (int i = 0; i < s_Behaviours.Count; i++)
			{
				MonoBehaviour behaviour = s_Behaviours[i];
				if (!behaviour.m_Started && behaviour.m_Awoken && !behaviour.m_DestroyPending && !behaviour.m_GameObject.m_DestroyPending && behaviour.isActiveAndEnabled)
				{
					behaviour.m_Started = true;
					behaviour.SendEngineMessage("Start", null, false);
				}
			}
			CallUpdate("Update");
			foreach (Coroutine coroutine in s_Coroutines.ToArray())
			{
				if (coroutine.IsReady())
				{
					coroutine.Step();
				}
			}
			CallUpdate("LateUpdate");
			foreach (Coroutine coroutine in s_Coroutines.ToArray())
			{
				if (!coroutine.m_Done && coroutine.m_EndOfFrame)
				{
					coroutine.Step();
				}
			}
			Animation.Tick();
			RemoveDestroyed();
			s_Coroutines.RemoveAll(IsDone);
			s_InFrame = false;
		}

		public static void Run(float seconds)
		{
			double end = Time.s_Time + seconds - 0.00001;
			while (Time.s_Time < end)
			{
				Frame();
			}
		}

		public static void Clear()
		{
			foreach (GameObject go in s_Objects)
			{
				go.m_Destroyed = true;
				foreach (Component component in go.m_Components)
				{
					component.m_Destroyed = true;
				}
			}
			s_Objects.Clear();
			s_Behaviours.Clear();
			s_Coroutines.Clear();
			s_PendingDestroy.Clear();
			FrameStep = DefaultFrameStep;
			Time.s_Time = 0;
			Time.s_DeltaTime = 0;
			Time.s_FrameCount = 0;
			Input.Reset();
			Application.QuitRequested = false;
			Gizmos.Lines.Clear();
			Gizmos.color = Color.white;
			Animation.StartedLog.Clear();
			Animation.s_Playing.Clear();
			AudioSource.StartedLog.Clear();
			QualitySettings.SetQualityLevel(2);
			Resources.s_Cache.Clear();
		}

		public static List<GameObject> Roots()
		{
			List<GameObject> roots = new List<GameObject>();
			foreach (GameObject go in s_Objects)
			{
				if (!go.m_Destroyed && go.m_Transform.m_Parent == null)
				{
					roots.Add(go);
				}
			}
			return roots;
		}

		internal static void LogException(Exception e)
		{
			Console.Error.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message);
			Console.Error.WriteLine(e.StackTrace);
		}

		private static void CallUpdate(string message)
		{
			int count = s_Behaviours.Count;
			for (int i = 0; i < count; i++)
			{
				MonoBehaviour behaviour = s_Behaviours[i];
				if (behaviour.m_Started && !behaviour.m_DestroyPending && !behaviour.m_GameObject.m_DestroyPending && behaviour.isActiveAndEnabled)
				{
					behaviour.SendEngineMessage(message, null, false);
				}
			}
		}

		private static bool IsDone(Coroutine coroutine)
		{
			return coroutine.m_Done;
		}

		private static void RemoveDestroyed()
		{
			for (int i = 0; i < s_PendingDestroy.Count; i++)
			{
				Object obj = s_PendingDestroy[i];
				GameObject go = obj as GameObject;
				Component component = obj as Component;
				if (!ReferenceEquals(go, null))
				{
					DestroyObject(go);
				}
				else if (!ReferenceEquals(component, null))
				{
					DestroyComponent(component);
				}
				else
				{
					obj.m_Destroyed = true;
				}
			}
			s_PendingDestroy.Clear();
			s_Objects.RemoveAll(IsDestroyed);
			s_Behaviours.RemoveAll(IsDestroyed);
		}

		private static bool IsDestroyed(Object obj)
		{
			return obj.m_Destroyed;
		}

		private static void DestroyObject(GameObject go)
		{
			if (go.m_Destroyed)
			{
				return;
			}
			foreach (Transform child in go.m_Transform.m_Children.ToArray())
			{
				DestroyObject(child.m_GameObject);
			}
			foreach (Component component in go.m_Components.ToArray())
			{
				DestroyComponent(component);
			}
			// leave the parent before being marked destroyed: a destroyed object equals nothing, so List.Remove would miss it
			Transform parent = go.m_Transform.m_Parent;
			if (!ReferenceEquals(parent, null))
			{
				parent.m_Children.Remove(go.m_Transform);
			}
			go.m_Destroyed = true;
			go.m_Transform.m_Destroyed = true;
		}

		private static void DestroyComponent(Component component)
		{
			if (component.m_Destroyed || component is Transform)
			{
				return;
			}
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (!ReferenceEquals(behaviour, null))
			{
				if (behaviour.m_GameObject.m_ActiveCached)
				{
					behaviour.Deactivate();
				}
				if (behaviour.m_Awoken)
				{
					behaviour.SendEngineMessage("OnDestroy", null, false);
				}
			}
			component.m_Destroyed = true;
			component.m_GameObject.m_Components.Remove(component);
		}
	}
}
