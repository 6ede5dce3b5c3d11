// Stand-in for UnityEngine: Object, the base of every engine object (name, destroyed-is-null equality, Instantiate,
// Destroy, DontDestroyOnLoad, FindObjectOfType).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		string m_name = "";
		internal bool m_destroyed;
		internal bool m_isAsset;    // loaded through Resources: never in a scene, never destroyed

		public string name { get { return GetName(); } set { SetName(value); } }
		internal virtual string GetName() { return m_name; }
		internal virtual void SetName(string value) { m_name = value; }

		public override string ToString() { return (m_destroyed ? "null" : name) + " (" + GetType().FullName + ")"; }

		internal static bool IsNull(Object o) { return (object)o == null || o.m_destroyed; }

		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			if (an || bn) return an && bn;
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b) { return !(a == b); }

		public static Object Instantiate(Object original) { return Cloner.Instantiate(original); }

		public static T Instantiate<T>(T original) where T : Object { return (T)Cloner.Instantiate(original); }

		internal Object ShallowClone() { return (Object)MemberwiseClone(); }

		// Deferred to the end of the frame.
		public static void Destroy(Object obj) { Engine.QueueDestroy(obj); }

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject;
			if ((object)go == null && target is Component c) go = c.m_gameObject;
			if (IsNull(go)) return;
			Transform t = go.transform;
			while ((object)t.m_parent != null) t = t.m_parent;
			t.m_gameObject.m_dontDestroyOnLoad = true;
		}

		// Components on active objects of the loaded scenes only.
		public static Object FindObjectOfType(Type type)
		{
			foreach (Object o in Engine.FindAll(type)) return o;
			return null;
		}

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }

		public static T[] FindObjectsOfType<T>() where T : Object
		{
			List<T> list = new List<T>();
			foreach (Object o in Engine.FindAll(typeof(T))) list.Add((T)o);
			return list.ToArray();
		}
	}
}
