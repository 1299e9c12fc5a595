// Stand-in for UnityEngine's GameObject (the engine is not available here).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal List<Component> m_Components = new List<Component>();
		internal Transform m_Transform;
		internal bool m_ActiveSelf = true;
		internal bool m_InScene;
		internal bool m_ActiveCached;

		public GameObject() : this("New Game Object")
		{
		}

		public GameObject(string name) : this(name, true)
		{
		}

		internal GameObject(string name, bool inScene)
		{
			this.name = name;
			tag = "Untagged";
			m_InScene = inScene;
			m_ActiveCached = inScene;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			m_Components.Add(m_Transform);
			if (inScene)
			{
				Scene.s_Objects.Add(this);
			}
		}

		public Transform transform
		{
			get { return m_Transform; }
		}

		public GameObject gameObject
		{
			get { return this; }
		}

		public string tag { get; set; }
		public int layer { get; set; }

		public bool activeSelf
		{
			get { return m_ActiveSelf; }
		}

		public bool activeInHierarchy
		{
			get
			{
				if (!m_InScene || !m_ActiveSelf)
				{
					return false;
				}
				Transform parent = m_Transform.m_Parent;
				return ReferenceEquals(parent, null) || parent.m_GameObject.activeInHierarchy;
			}
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public void SetActive(bool value)
		{
			if (m_ActiveSelf == value)
			{
				return;
			}
			m_ActiveSelf = value;
			RefreshActivation();
		}

		// Brings Awake/OnEnable/OnDisable and coroutine stops in line with activeInHierarchy, for this object and its children.
		internal void RefreshActivation()
		{
			bool active = activeInHierarchy;
			if (active != m_ActiveCached)
			{
				m_ActiveCached = active;
				foreach (Component component in m_Components.ToArray())
				{
					MonoBehaviour behaviour = component as MonoBehaviour;
					if (ReferenceEquals(behaviour, null))
					{
						continue;
					}
					if (active)
					{
						behaviour.Activate();
					}
					else
					{
						behaviour.Deactivate();
					}
				}
			}
			foreach (Transform child in m_Transform.m_Children.ToArray())
			{
				child.m_GameObject.RefreshActivation();
			}
		}

		public T AddComponent<T>() where T : Component
		{
			return (T)AddComponent(typeof(T));
		}

		public Component AddComponent(Type componentType)
		{
			foreach (RequireComponent require in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				if (require.m_Type != null && GetComponent(require.m_Type) == null)
				{
					AddComponent(require.m_Type);
				}
			}
			Component component = (Component)Activator.CreateInstance(componentType);
			component.m_GameObject = this;
			m_Components.Add(component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (!ReferenceEquals(behaviour, null))
			{
				Scene.s_Behaviours.Add(behaviour);
				if (m_ActiveCached)
				{
					behaviour.Activate();
				}
			}
			return component;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(Type type)
		{
			foreach (Component component in m_Components)
			{
				if (type.IsInstanceOfType(component))
				{
					return component;
				}
			}
			return null;
		}

		public T[] GetComponents<T>() where T : Component
		{
			List<T> found = new List<T>();
			foreach (Component component in m_Components)
			{
				T item = component as T;
				if (!ReferenceEquals(item, null))
				{
					found.Add(item);
				}
			}
			return found.ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			AddComponentsInChildren<T>(found);
			return found.ToArray();
		}

		private void AddComponentsInChildren<T>(List<T> found) where T : Component
		{
			if (!activeInHierarchy)
			{
				return;
			}
			found.AddRange(GetComponents<T>());
			foreach (Transform child in m_Transform.m_Children)
			{
				child.m_GameObject.AddComponentsInChildren<T>(found);
			}
		}

		public void SendMessage(string methodName, object value)
		{
			// A message that no behaviour handles is silently ignored here, whereas Unity's
			// SendMessage by default reports an error when there is no receiver.
			foreach (Component component in m_Components.ToArray())
			{
				MonoBehaviour behaviour = component as MonoBehaviour;
				if (!ReferenceEquals(behaviour, null))
				{
					behaviour.SendEngineMessage(methodName, value, true);
				}
			}
		}

		internal GameObject CloneTree(Transform parent, Dictionary<Object, Object> map)
		{
			GameObject copy = new GameObject(name, true);
			copy.m_ActiveSelf = m_ActiveSelf;
			copy.m_ActiveCached = false;
			copy.tag = tag;
			copy.layer = layer;
			map[this] = copy;
			map[m_Transform] = copy.m_Transform;
			copy.m_Transform.m_LocalPosition = m_Transform.m_LocalPosition;
			copy.m_Transform.m_LocalRotation = m_Transform.m_LocalRotation;
			copy.m_Transform.m_LocalScale = m_Transform.m_LocalScale;
			if (parent != null)
			{
				copy.m_Transform.m_Parent = parent;
				parent.m_Children.Add(copy.m_Transform);
			}
			foreach (Component component in m_Components)
			{
				if (component is Transform)
				{
					continue;
				}
				Component cloned = component.CloneFor(copy);
				map[component] = cloned;
				copy.m_Components.Add(cloned);
				MonoBehaviour behaviour = cloned as MonoBehaviour;
				if (!ReferenceEquals(behaviour, null))
				{
					Scene.s_Behaviours.Add(behaviour);
				}
			}
			foreach (Transform child in m_Transform.m_Children)
			{
				child.m_GameObject.CloneTree(copy.m_Transform, map);
			}
			return copy;
		}
	}
}
