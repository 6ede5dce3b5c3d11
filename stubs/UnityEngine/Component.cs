// Stand-in for UnityEngine: Component, Behaviour and MonoBehaviour (scripts, coroutines, Invoke).
using System;
using System.Collections;
using System.Reflection;

namespace UnityEngine
{
	public class Component : Object
	{
		static GameObject s_constructing;
		internal GameObject m_gameObject;

		public Component() { m_gameObject = s_constructing; }

		// Constructs a component whose constructor already sees its gameObject.
		internal static Component Create(Type type, GameObject owner)
		{
			GameObject previous = s_constructing;
			s_constructing = owner;
			try
			{
				Component c = (Component)Activator.CreateInstance(type, true);
				c.m_gameObject = owner;
				return c;
			}
			catch (TargetInvocationException e) when (e.InnerException != null)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
			finally { s_constructing = previous; }
		}

		public GameObject gameObject { get { return m_gameObject; } }
		public Transform transform { get { return (object)m_gameObject == null ? null : m_gameObject.transform; } }

		internal override string GetName() { return (object)m_gameObject == null ? base.GetName() : m_gameObject.name; }
		internal override void SetName(string value) { if ((object)m_gameObject == null) base.SetName(value); else m_gameObject.name = value; }

		public T GetComponent<T>() { return m_gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return m_gameObject.GetComponent(type); }
		public T GetComponentInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentInChildren<T>(includeInactive); }
		public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return m_gameObject.GetComponentsInChildren<T>(includeInactive); }
		public void SendMessage(string methodName) { m_gameObject.SendMessage(methodName); }
	}

	public class Behaviour : Component
	{
		internal bool m_enabled = true;

		public bool enabled
		{
			get { return m_enabled; }
			set
			{
				if (m_enabled == value) return;
				m_enabled = value;
				Engine.RefreshComponent(this);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool m_awoken;        // Awake has run
		internal bool m_enabledState;  // OnEnable has run without a matching OnDisable: active and enabled
		internal bool m_started;       // Start has run

		// Runs the routine at once up to its first yield; fails on an inactive object.
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			if (routine == null)
			{
				Debug.LogError("StartCoroutine: routine is null");
				return null;
			}
			if (m_destroyed || m_gameObject == null || !m_gameObject.m_inScene || !m_gameObject.activeInHierarchy)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
				return null;
			}
			return Engine.StartCoroutine(this, routine);
		}

		public void StopCoroutine(Coroutine routine) { if (routine != null) routine.m_done = true; }


		// Calls the parameterless method of that name after the given seconds, never within the current frame.
		public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
	}
}
