// Stand-in for NGUI: EventDelegate, a callback set in code or a target's method named in the prefab.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

[System.Serializable]
public class EventDelegate
{
	public delegate void Callback();

	public MonoBehaviour target;
	public string methodName;

	Callback m_callback;

	public EventDelegate() { }

	public EventDelegate(Callback call)
	{
		m_callback = call;
	}

	// Runs every delegate of the list (a copy, so delegates may change the list).
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null)
			return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del != null)
				del.Execute();
		}
	}

	// Runs the callback, or else the target's parameterless method of that name (private and
	// inherited ones too). Returns false when there is nothing to run.
	public bool Execute()
	{
		if (m_callback != null)
		{
			m_callback();
			return true;
		}

		if (target == null || string.IsNullOrEmpty(methodName))
			return false;

		for (System.Type type = target.GetType(); type != null; type = type.BaseType)
		{
			MethodInfo method = type.GetMethod(methodName,
				BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly,
				null, System.Type.EmptyTypes, null);
			if (method != null)
			{
				method.Invoke(target, null);
				return true;
			}
		}

		Debug.LogError("EventDelegate: " + target.GetType().Name + " has no method " + methodName);
		return false;
	}
}
