// Stand-in for UnityEngine's MonoBehaviour (the engine is not available here).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class MonoBehaviour : Behaviour
	{
		private static Dictionary<Type, Dictionary<string, MethodInfo>> s_Messages = new Dictionary<Type, Dictionary<string, MethodInfo>>();

		internal bool m_Awoken;
		internal bool m_Started;

		public MonoBehaviour()
		{
		}

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine coroutine = new Coroutine(this, routine);
			if (ReferenceEquals(m_GameObject, null) || !m_GameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + (ReferenceEquals(m_GameObject, null) ? GetType().Name : m_GameObject.name) + "' is inactive!");
				// This hands back a coroutine already marked done, whereas Unity returns null
				// after logging this error.
				coroutine.m_Done = true;
				return coroutine;
			}
			Scene.s_Coroutines.Add(coroutine);
			coroutine.Step();
			return coroutine;
		}

		public void StopAllCoroutines()
		{
			foreach (Coroutine coroutine in Scene.s_Coroutines)
			{
				if (ReferenceEquals(coroutine.m_Owner, this))
				{
					coroutine.m_Done = true;
				}
			}
		}

		internal void Activate()
		{
			if (!m_Awoken)
			{
				m_Awoken = true;
				SendEngineMessage("Awake", null, false);
			}
			if (m_Enabled && m_GameObject.m_ActiveCached)
			{
				SendEngineMessage("OnEnable", null, false);
			}
		}

		internal void Deactivate()
		{
			if (m_Awoken && m_Enabled)
			{
				SendEngineMessage("OnDisable", null, false);
			}
			StopAllCoroutines();
		}

		internal override void OnEnabledChanged()
		{
			if (ReferenceEquals(m_GameObject, null) || !m_GameObject.m_ActiveCached || !m_Awoken)
			{
				return;
			}
			SendEngineMessage(m_Enabled ? "OnEnable" : "OnDisable", null, false);
		}

		// Calls the named method (public or private, on this class or a base) if there is one; a coroutine method is started.
		internal void SendEngineMessage(string methodName, object value, bool hasValue)
		{
			MethodInfo method = FindMessage(methodName, hasValue);
			if (method == null)
			{
				return;
			}
			object[] args = method.GetParameters().Length == 1 ? new object[] { value } : null;
			object result;
			try
			{
				result = method.Invoke(this, args);
			}
			catch (TargetInvocationException e)
			{
				Scene.LogException(e.InnerException != null ? e.InnerException : e);
				return;
			}
			IEnumerator routine = result as IEnumerator;
			if (routine != null)
			{
				StartCoroutine(routine);
			}
		}

		private MethodInfo FindMessage(string methodName, bool hasValue)
		{
			Type type = GetType();
			Dictionary<string, MethodInfo> cache;
			if (!s_Messages.TryGetValue(type, out cache))
			{
				cache = new Dictionary<string, MethodInfo>();
				s_Messages[type] = cache;
			}
			string key = methodName + (hasValue ? "/1" : "/0");
			MethodInfo found;
			if (cache.TryGetValue(key, out found))
			{
				return found;
			}
			for (Type t = type; t != null && t != typeof(MonoBehaviour) && found == null; t = t.BaseType)
			{
				MethodInfo noArgs = null;
				foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (method.Name != methodName)
					{
						continue;
					}
					int count = method.GetParameters().Length;
					if (hasValue && count == 1)
					{
						found = method;
					}
					else if (count == 0)
					{
						noArgs = method;
					}
				}
				if (found == null)
				{
					found = noArgs;
				}
			}
			cache[key] = found;
			return found;
		}

		internal override Component CloneFor(GameObject owner)
		{
			MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
			copy.m_Awoken = false;
			copy.m_Started = false;
			return copy;
		}

		// After Instantiate: fields that pointed into the original hierarchy point into the copy; arrays are copied.
		internal void RemapReferences(Dictionary<Object, Object> map)
		{
			for (Type t = GetType(); t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (FieldInfo field in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					object value = field.GetValue(this);
					Array array = value as Array;
					if (array != null && array.Rank == 1)
					{
						Array copy = (Array)array.Clone();
						for (int i = 0; i < copy.Length; i++)
						{
							object item = copy.GetValue(i);
							if (item is Object && map.ContainsKey((Object)item))
							{
								copy.SetValue(map[(Object)item], i);
							}
						}
						field.SetValue(this, copy);
					}
					else if (value is Object && map.ContainsKey((Object)value))
					{
						field.SetValue(this, map[(Object)value]);
					}
				}
			}
		}
	}
}
