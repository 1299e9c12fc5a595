// Stand-in for UnityEngine's Object (the engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		private string m_Name = "";
		internal bool m_Destroyed;
		internal bool m_DestroyPending;

		public string name
		{
			get
			{
				Component component = this as Component;
				if (component != null && !ReferenceEquals(component.m_GameObject, null))
				{
					return component.m_GameObject.name;
				}
				return m_Name;
			}
			set
			{
				Component component = this as Component;
				if (component != null && !ReferenceEquals(component.m_GameObject, null))
				{
					component.m_GameObject.name = value;
					return;
				}
				m_Name = value;
			}
		}

		private static bool IsNull(Object obj)
		{
			return ReferenceEquals(obj, null) || obj.m_Destroyed;
		}

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = IsNull(a);
			bool bNull = IsNull(b);
			if (aNull || bNull)
			{
				return aNull && bNull;
			}
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool(Object exists)
		{
			return !IsNull(exists);
		}

		public override bool Equals(object other)
		{
			Object obj = other as Object;
			if (obj == null && other != null)
			{
				return false;
			}
			return this == obj;
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		public override string ToString()
		{
			return name + " (" + GetType().FullName + ")";
		}

		internal Object CloneShallow()
		{
			Object copy = (Object)MemberwiseClone();
			copy.m_Destroyed = false;
			copy.m_DestroyPending = false;
			return copy;
		}

		/// <summary>
		/// Unlike Unity, there is no overload that takes a delay. As in Unity, the object is only
		/// queued and still compares non-null until the pending destroys are carried out.
		/// </summary>
		public static void Destroy(Object obj)
		{
			if (IsNull(obj) || obj.m_DestroyPending)
			{
				return;
			}
			obj.m_DestroyPending = true;
			Scene.s_PendingDestroy.Add(obj);
		}

		public static Object Instantiate(Object original)
		{
			if (IsNull(original))
			{
				throw new ArgumentException("The Object you want to instantiate is null.");
			}
			GameObject source = original as GameObject;
			Component component = original as Component;
			if (source == null && component != null)
			{
				source = component.gameObject;
			}
			if (source == null)
			{
				// Any other object gets a shallow member copy that keeps its name. Unity instead
				// copies it fully and appends (Clone) to the name.
				return original.CloneShallow();
			}
			Dictionary<Object, Object> map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			GameObject copy = source.CloneTree(null, map);
			copy.name = source.name + "(Clone)";
			foreach (Object cloned in map.Values)
			{
				MonoBehaviour behaviour = cloned as MonoBehaviour;
				if (!ReferenceEquals(behaviour, null))
				{
					behaviour.RemapReferences(map);
				}
			}
			copy.RefreshActivation();
			if (component != null)
			{
				return map[component];
			}
			return copy;
		}

		public static Object FindObjectOfType(Type type)
		{
			Object[] found = FindObjectsOfType(type);
			return found.Length > 0 ? found[0] : null;
		}

		public static Object[] FindObjectsOfType(Type type)
		{
			List<Object> found = new List<Object>();
			foreach (GameObject go in Scene.s_Objects)
			{
				if (go.m_Destroyed || !go.activeInHierarchy)
				{
					continue;
				}
				if (type.IsInstanceOfType(go))
				{
					found.Add(go);
				}
				foreach (Component component in go.m_Components)
				{
					if (type.IsInstanceOfType(component))
					{
						found.Add(component);
					}
				}
			}
			return found.ToArray();
		}
	}
}
