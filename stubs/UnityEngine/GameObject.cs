// Stand-in for UnityEngine: GameObject (components, activation, messages).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_activeSelf = true;
		internal bool m_inScene;             // in the loaded scenes: runs messages, found by FindObjectOfType
		internal bool m_dontDestroyOnLoad;
		internal PrefabSource m_source;      // the prefab node it was built from, if any
		readonly Transform m_transform;

		public GameObject() : this("New Game Object") { }

		/// <summary>
		/// Unity also has a constructor that takes a name and component types to add; only the
		/// name-only and parameterless forms exist here.
		/// </summary>
		public GameObject(string name) : this(name, true) { }

		internal GameObject(string name, bool inScene)
		{
			SetName(name);
			m_transform = new Transform();
			m_transform.m_gameObject = this;
			m_components.Add(m_transform);
			if (inScene) Engine.Register(this);
		}

		public Transform transform { get { return m_transform; } }

		public bool activeSelf { get { return m_activeSelf; } }

		public bool activeInHierarchy
		{
			get
			{
				for (Transform t = m_transform; (object)t != null; t = t.m_parent)
					if (!t.m_gameObject.m_activeSelf) return false;
				return true;
			}
		}

		public void SetActive(bool value)
		{
			if (m_activeSelf == value) return;
			m_activeSelf = value;
			Engine.RefreshTree(this);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type componentType)
		{
			if (componentType == null || !typeof(Component).IsAssignableFrom(componentType) || componentType.IsAbstract
				|| componentType == typeof(Transform))
			{
				Debug.LogError("AddComponent: cannot add " + componentType + " to " + name);
				return null;
			}
			foreach (RequireComponent req in componentType.GetCustomAttributes(typeof(RequireComponent), true))
			{
				Type rt = req.m_Type0;
				if (rt != null && !rt.IsAbstract && GetComponent(rt) == null)
					AddComponent(rt);
			}
			Component c = Component.Create(componentType, this);
			m_components.Add(c);
			Engine.RefreshComponent(c);
			return c;
		}

		public T GetComponent<T>()
		{
			foreach (Component c in m_components)
				if (c is T t) return t;
			return default(T);
		}

		public Component GetComponent(Type type)
		{
			foreach (Component c in m_components)
				if (type.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponentInChildren<T>(bool includeInactive = false)
		{
			foreach (T t in EnumerateInChildren<T>(includeInactive)) return t;
			return default(T);
		}

		public T[] GetComponentsInChildren<T>(bool includeInactive = false)
		{
			return new List<T>(EnumerateInChildren<T>(includeInactive)).ToArray();
		}

		internal IEnumerable<T> EnumerateInChildren<T>(bool includeInactive)
		{
			if (!includeInactive && !activeInHierarchy) yield break;
			foreach (Component c in m_components.ToArray())
				if (c is T t) yield return t;
			foreach (Transform child in m_transform.m_children.ToArray())
				foreach (T t in child.m_gameObject.EnumerateInChildren<T>(includeInactive))
					yield return t;
		}

		// Calls the parameterless method of that name on every script of this object.
		public void SendMessage(string methodName)
		{
			foreach (Component c in m_components.ToArray())
				if (c is MonoBehaviour mb && !mb.m_destroyed)
					Engine.CallMessage(mb, methodName);
		}

		// As SendMessage, on this object and its active descendants.
		public void BroadcastMessage(string methodName)
		{
			SendMessage(methodName);
			foreach (Transform child in m_transform.m_children.ToArray())
				if (child.m_gameObject.m_activeSelf && !child.m_gameObject.m_destroyed)
					child.m_gameObject.BroadcastMessage(methodName);
		}
	}
}
