// Stand-in for the Unity engine's Transform: place, turn and parent of an object (scale does not enter positions).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		[NonSerialized] private Transform m_parent;
		[NonSerialized] internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Vector3 position
		{
			get { return m_parent == null ? localPosition : m_parent.position + m_parent.rotation * localPosition; }
			set { localPosition = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * (value - m_parent.position); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? localRotation : m_parent.rotation * localRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value); }
		}

		public Transform root
		{
			get { return m_parent == null ? this : m_parent.root; }
		}

		public Vector3 up
		{
			get { return rotation * Vector3.up; }
		}

		public Vector3 right
		{
			get { return rotation * Vector3.right; }
		}

		public Vector3 forward
		{
			get { return rotation * Vector3.forward; }
		}

		public Transform GetChild(int index)
		{
			return children[index];
		}

		// Keeps the world position and rotation, as the engine does by default.
		public void SetParent(Transform newParent)
		{
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Attach(newParent);
			position = worldPosition;
			rotation = worldRotation;
			gameObject.Sync();
		}

		internal void Attach(Transform newParent)
		{
			if (m_parent != null) m_parent.children.Remove(this);
			m_parent = newParent;
			if (newParent != null) newParent.children.Add(this);
		}

		/// <summary>
		/// With no parent nothing moves here, whereas Unity puts a root object last in its scene's
		/// root order.
		/// </summary>
		public void SetAsLastSibling()
		{
			if (m_parent != null)
			{
				m_parent.children.Remove(this);
				m_parent.children.Add(this);
			}
		}

		public void Rotate(Vector3 eulers)
		{
			localRotation = localRotation * Quaternion.Euler(eulers);
		}

		public void Rotate(Vector3 axis, float angle)
		{
			localRotation = localRotation * Quaternion.AngleAxis(angle, axis);
		}

		public void LookAt(Transform target)
		{
			Vector3 direction = target.position - position;
			if (direction.magnitude > 0f) rotation = Quaternion.LookRotation(direction, Vector3.up);
		}
	}
}
