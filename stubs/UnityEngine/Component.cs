// Stand-in for UnityEngine's Component (the engine is not available here).
using System;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject m_GameObject;

		public GameObject gameObject
		{
			get { return m_GameObject; }
		}

		public Transform transform
		{
			get { return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.m_Transform; }
		}

		public string tag
		{
			get { return m_GameObject.tag; }
			set { m_GameObject.tag = value; }
		}

		public Animation animation
		{
			get { return GetComponent<Animation>(); }
		}

		public AudioSource audio
		{
			get { return GetComponent<AudioSource>(); }
		}

		public T GetComponent<T>() where T : Component
		{
			return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.GetComponent<T>();
		}

		public Component GetComponent(Type type)
		{
			return ReferenceEquals(m_GameObject, null) ? null : m_GameObject.GetComponent(type);
		}

		// A copy of this component for an Instantiate'd object.
		internal virtual Component CloneFor(GameObject owner)
		{
			Component copy = (Component)CloneShallow();
			copy.m_GameObject = owner;
			return copy;
		}
	}
}
