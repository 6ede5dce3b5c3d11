// Stand-in for UnityEngine: Transform (hierarchy, local and world position, rotation, scale).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		internal Vector3 m_localPosition = Vector3.zero;
		internal Quaternion m_localRotation = Quaternion.identity;
		internal Vector3 m_localScale = Vector3.one;
		internal Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();

		internal Transform() { }

		public Vector3 localPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Quaternion localRotation { get { return m_localRotation; } set { m_localRotation = value; } }
		public Vector3 localScale { get { return m_localScale; } set { m_localScale = value; } }

		public Vector3 position
		{
			get { return (object)m_parent == null ? m_localPosition : m_parent.TransformPoint(m_localPosition); }
			set { m_localPosition = (object)m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return (object)m_parent == null ? m_localRotation : m_parent.rotation * m_localRotation; }
			set { m_localRotation = (object)m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value; }
		}

		/// <summary>
		/// Internal in this stub, whereas Unity's Transform.lossyScale is a public read-only
		/// property.
		/// </summary>
		internal Vector3 lossyScale
		{
			get { return (object)m_parent == null ? m_localScale : Vector3.Scale(m_parent.lossyScale, m_localScale); }
		}

		public Transform parent
		{
			get { return m_parent; }
			set { SetParent(value, true); }
		}

		// worldPositionStays keeps the world position, rotation and scale; otherwise the local values are kept.
		public void SetParent(Transform parent, bool worldPositionStays = true)
		{
			if ((object)parent == (object)m_parent) return;
			for (Transform t = parent; (object)t != null; t = t.m_parent)
			{
				if ((object)t == this)
				{
					Debug.LogError("SetParent: " + name + " cannot be parented under itself or its child");
					return;
				}
			}
			bool wasActive = m_gameObject.activeInHierarchy;
			Vector3 worldPosition = position;
			Quaternion worldRotation = rotation;
			Vector3 worldScale = lossyScale;
			if ((object)m_parent != null) m_parent.m_children.Remove(this);
			m_parent = parent;
			if ((object)parent != null) parent.m_children.Add(this);
			if (worldPositionStays)
			{
				position = worldPosition;
				rotation = worldRotation;
				Vector3 ps = (object)parent == null ? Vector3.one : parent.lossyScale;
				m_localScale = new Vector3(Div(worldScale.x, ps.x), Div(worldScale.y, ps.y), Div(worldScale.z, ps.z));
			}
			if (wasActive != m_gameObject.activeInHierarchy)
				Engine.RefreshTree(m_gameObject);
		}

		static float Div(float a, float b) { return b == 0f ? 0f : a / b; }

		// Rotates by Euler degrees about the local axes.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			m_localRotation = m_localRotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}

		public Vector3 TransformPoint(Vector3 position)
		{
			Vector3 p = m_localPosition + m_localRotation * Vector3.Scale(m_localScale, position);
			return (object)m_parent == null ? p : m_parent.TransformPoint(p);
		}

		/// <summary>
		/// Internal here, while Unity's Transform.InverseTransformPoint is public.
		/// </summary>
		internal Vector3 InverseTransformPoint(Vector3 position)
		{
			Vector3 p = (object)m_parent == null ? position : m_parent.InverseTransformPoint(position);
			p = Quaternion.Inverse(m_localRotation) * (p - m_localPosition);
			return new Vector3(Div(p.x, m_localScale.x), Div(p.y, m_localScale.y), Div(p.z, m_localScale.z));
		}

		public int childCount { get { return m_children.Count; } }

		/// <summary>
		/// An index out of range throws the List's ArgumentOutOfRangeException here; Unity throws a
		/// UnityException instead.
		/// </summary>
		public Transform GetChild(int index) { return m_children[index]; }

		// A child by name, or a descendant by a '/'-separated path; inactive ones too.
		public Transform Find(string n)
		{
			Transform current = this;
			foreach (string part in n.Split('/'))
			{
				Transform next = null;
				foreach (Transform child in current.m_children)
				{
					if (child.name == part) { next = child; break; }
				}
				if ((object)next == null) return null;
				current = next;
			}
			return current;
		}
	}
}
