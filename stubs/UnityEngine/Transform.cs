// Stand-in for UnityEngine's Transform (the engine is not available here).
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component, IEnumerable
	{
		internal Transform m_Parent;
		internal List<Transform> m_Children = new List<Transform>();
		internal Vector3 m_LocalPosition = Vector3.zero;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;

		internal Transform()
		{
		}

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				if (ReferenceEquals(m_Parent, value))
				{
					return;
				}
				Vector3 worldPosition = position;
				Quaternion worldRotation = rotation;
				Vector3 worldScale = LossyScale();
				if (!ReferenceEquals(m_Parent, null))
				{
					m_Parent.m_Children.Remove(this);
				}
				m_Parent = value;
				if (!ReferenceEquals(value, null))
				{
					value.m_Children.Add(this);
				}
				position = worldPosition;
				rotation = worldRotation;
				Vector3 parentScale = ReferenceEquals(value, null) ? Vector3.one : value.LossyScale();
				m_LocalScale = new Vector3(Divide(worldScale.x, parentScale.x), Divide(worldScale.y, parentScale.y), Divide(worldScale.z, parentScale.z));
				m_GameObject.RefreshActivation();
			}
		}

		public Vector3 localPosition
		{
			get { return m_LocalPosition; }
			set { m_LocalPosition = value; }
		}

		public Quaternion localRotation
		{
			get { return m_LocalRotation; }
			set { m_LocalRotation = value; }
		}

		public Vector3 localScale
		{
			get { return m_LocalScale; }
			set { m_LocalScale = value; }
		}

		public Vector3 position
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalPosition : m_Parent.TransformPoint(m_LocalPosition); }
			set { m_LocalPosition = ReferenceEquals(m_Parent, null) ? value : m_Parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return ReferenceEquals(m_Parent, null) ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set { m_LocalRotation = ReferenceEquals(m_Parent, null) ? value : Quaternion.Inverse(m_Parent.rotation) * value; }
		}

		public Vector3 eulerAngles
		{
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public void LookAt(Transform target)
		{
			Vector3 forward = target.position - position;
			if (forward.x != 0f || forward.y != 0f || forward.z != 0f)
			{
				rotation = Quaternion.LookRotation(forward, Vector3.up);
			}
		}

		public IEnumerator GetEnumerator()
		{
			return m_Children.ToArray().GetEnumerator();
		}

		/// <summary>
		/// Internal in this stub; Unity's Transform.TransformPoint and InverseTransformPoint are
		/// public.
		/// </summary>
		internal Vector3 TransformPoint(Vector3 point)
		{
			Vector3 scaled = new Vector3(point.x * m_LocalScale.x, point.y * m_LocalScale.y, point.z * m_LocalScale.z);
			Vector3 local = m_LocalRotation * scaled + m_LocalPosition;
			return ReferenceEquals(m_Parent, null) ? local : m_Parent.TransformPoint(local);
		}

		internal Vector3 InverseTransformPoint(Vector3 point)
		{
			Vector3 local = ReferenceEquals(m_Parent, null) ? point : m_Parent.InverseTransformPoint(point);
			Vector3 unrotated = Quaternion.Inverse(m_LocalRotation) * (local - m_LocalPosition);
			return new Vector3(Divide(unrotated.x, m_LocalScale.x), Divide(unrotated.y, m_LocalScale.y), Divide(unrotated.z, m_LocalScale.z));
		}

		/// <summary>
		/// Private here; Unity exposes the world scale as the public lossyScale property.
		/// </summary>
		private Vector3 LossyScale()
		{
			Vector3 scale = m_LocalScale;
			for (Transform t = m_Parent; !ReferenceEquals(t, null); t = t.m_Parent)
			{
				scale = new Vector3(scale.x * t.m_LocalScale.x, scale.y * t.m_LocalScale.y, scale.z * t.m_LocalScale.z);
			}
			return scale;
		}

		private static float Divide(float a, float b)
		{
			return b == 0f ? 0f : a / b;
		}
	}
}
