// Stand-in for UnityEngine: the player loop (frames, lifecycle messages, coroutines, Invoke, deferred Destroy,
// scene loads) and Time. Engine is the stand-in's own entry point for the host and the tests.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
	/// <summary>
	/// Runs the simulated player loop that the host and the tests drive by hand. Each Frame
	/// advances the clock and calls Start once, then Update, on enabled scripts. It then resumes
	/// coroutines that wait a frame or for seconds, runs due Invokes, resumes end-of-frame
	/// coroutines, carries out queued Destroys and finishes a pending scene load. Lifecycle
	/// messages are looked up by name through reflection and cached by type and name. Reset tears
	/// everything down between tests.
	/// </summary>
	public static class Engine
	{
		const double Epsilon = 1e-5;

		internal static readonly List<GameObject> s_objects = new List<GameObject>();
		static readonly List<Coroutine> s_coroutines = new List<Coroutine>();
		static readonly List<InvokeEntry> s_invokes = new List<InvokeEntry>();
		static readonly List<Object> s_toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> s_methods = new Dictionary<(Type, string), MethodInfo>();
		static int s_frame;
		static int s_endOfFrameRound;
		static double s_time;
		static int s_invokeOrder;

		// The process ending stands for the application quitting.
		static Engine() { AppDomain.CurrentDomain.ProcessExit += (sender, e) => Quit(); }

		static void Quit()
		{
			foreach (MonoBehaviour mb in LiveBehaviours())
				if (mb.m_awoken && !mb.m_destroyed) CallMessage(mb, "OnApplicationQuit");
		}

		sealed class InvokeEntry
		{
			public MonoBehaviour target;
			public string methodName;
			public double due;
			public int frame;
			public int order;
		}

		// Advances one frame.
		public static void Frame(float deltaTime = 1f / 30f)
		{
			s_frame++;
			s_time += deltaTime;
			Time.deltaTime = deltaTime;
			Time.time = (float)s_time;

			List<MonoBehaviour> behaviours = LiveBehaviours();
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_enabledState && !mb.m_started && !mb.m_destroyed)
				{
					mb.m_started = true;
					CallMessage(mb, "Start");
				}
			}
			foreach (MonoBehaviour mb in behaviours)
			{
				if (mb.m_enabledState && mb.m_started && !mb.m_destroyed)
					CallMessage(mb, "Update");
			}

			// Unlike Unity, no LateUpdate or FixedUpdate message is sent. After Update come only
			// coroutines, Invokes, end-of-frame coroutines, destroys and the scene load.
			ResumeCoroutines(false);
			RunInvokes();
			s_endOfFrameRound = s_frame;
			ResumeCoroutines(true);
			ProcessDestroys();
			SceneManager.CompletePendingLoad();
		}

		// Runs frames covering the given span of simulated time.
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			int frames = (int)Math.Ceiling(seconds / deltaTime - 1e-4);
			for (int i = 0; i < frames; i++) Frame(deltaTime);
		}

		// Destroys every object (DontDestroyOnLoad ones too), clears PlayerPrefs, Invokes and coroutines; time to 0.
		public static void Reset()
		{
			SceneManager.Reset();
			for (int guard = 0; guard < 10 && s_objects.Count > 0; guard++)
			{
				foreach (GameObject go in s_objects.ToArray())
					if ((object)go.transform.m_parent == null) DestroyNow(go);
				s_objects.RemoveAll(go => go.m_destroyed);
			}
			s_objects.Clear();
			s_coroutines.Clear();
			s_invokes.Clear();
			s_toDestroy.Clear();
			Resources.ClearCache();
			PlayerPrefs.DeleteAll();
			Application.ResetDefaults();
			SceneManager.Reset();
			s_frame = 0;
			s_endOfFrameRound = 0;
			s_time = 0;
			Time.time = 0f;
			Time.deltaTime = 0f;
		}

		internal static void Register(GameObject go)
		{
			go.m_inScene = true;
			s_objects.Add(go);
		}

		static List<MonoBehaviour> LiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed) continue;
				foreach (Component c in go.m_components)
					if (c is MonoBehaviour mb) list.Add(mb);
			}
			return list;
		}

		internal static IEnumerable<Object> FindAll(Type type)
		{
			foreach (GameObject go in s_objects.ToArray())
			{
				if (go.m_destroyed || !go.activeInHierarchy) continue;
				if (type.IsInstanceOfType(go)) yield return go;
				foreach (Component c in go.m_components.ToArray())
					if (type.IsInstanceOfType(c)) yield return c;
			}
		}

		// ---- lifecycle ----

		// Brings every script in the tree up to date with its object's activation (parents first).
		internal static void RefreshTree(GameObject go)
		{
			if (go.m_destroyed) return;
			foreach (Component c in go.m_components.ToArray()) RefreshComponent(c);
			foreach (Transform child in go.transform.m_children.ToArray()) RefreshTree(child.m_gameObject);
		}

		// Runs Awake, OnEnable or OnDisable as the component's state now asks.
		internal static void RefreshComponent(Component c)
		{
			MonoBehaviour mb = c as MonoBehaviour;
			if ((object)mb == null || mb.m_destroyed) return;
			GameObject go = mb.m_gameObject;
			bool live = go.m_inScene && !go.m_destroyed && go.activeInHierarchy;
			if (live && !mb.m_awoken)
			{
				mb.m_awoken = true;
				CallMessage(mb, "Awake");
				if (mb.m_destroyed) return;
				live = go.m_inScene && !go.m_destroyed && go.activeInHierarchy;
			}
			bool want = live && mb.m_enabled && mb.m_awoken;
			if (want != mb.m_enabledState)
			{
				mb.m_enabledState = want;
				CallMessage(mb, want ? "OnEnable" : "OnDisable");
			}
			if (!live) StopCoroutines(mb);
		}

		static MethodInfo FindMethod(Type type, string methodName)
		{
			var key = (type, methodName);
			if (s_methods.TryGetValue(key, out MethodInfo found)) return found;
			MethodInfo m = null;
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo candidate in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (candidate.Name == methodName && candidate.GetParameters().Length == 0 && !candidate.IsGenericMethodDefinition)
					{
						m = candidate;
						break;
					}
				}
				if (m != null) break;
			}
			s_methods[key] = m;
			return m;
		}

		// Calls a parameterless method by name (private and inherited ones too); false when there is none.
		internal static bool CallMessage(MonoBehaviour target, string methodName)
		{
			MethodInfo m = FindMethod(target.GetType(), methodName);
			if (m == null) return false;
			object result;
			try
			{
				result = m.Invoke(target, null);
			}
			catch (TargetInvocationException e)
			{
				LogException(e.InnerException ?? e, target, methodName);
				return true;
			}
			if (result is IEnumerator routine && !target.m_destroyed && target.m_gameObject.activeInHierarchy)
				StartCoroutine(target, routine);
			return true;
		}

		static void LogException(Exception e, Object context, string where)
		{
			Debug.LogError("Exception in " + context.GetType().Name + "." + where + " (" + context.name + "): " + e);
		}

		// ---- coroutines ----

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine(owner, routine);
			s_coroutines.Add(co);
			Step(co);
			if (co.m_done) s_coroutines.Remove(co);
			return co;
		}

		internal static void StopCoroutines(MonoBehaviour owner)
		{
			foreach (Coroutine co in s_coroutines)
				if ((object)co.m_owner == owner) co.m_done = true;
		}

		static void Step(Coroutine co)
		{
			try
			{
				if (!co.m_routine.MoveNext())
				{
					co.m_done = true;
					return;
				}
			}
			catch (Exception e)
			{
				co.m_done = true;
				LogException(e, co.m_owner, "coroutine");
				return;
			}
			object current = co.m_routine.Current;
			co.m_frame = s_frame;
			if (current is WaitForSeconds ws)
			{
				co.m_wait = Coroutine.Wait.Seconds;
				co.m_until = s_time + ws.m_seconds;
			}
			else if (current is WaitForEndOfFrame)
			{
				co.m_wait = Coroutine.Wait.EndOfFrame;
				co.m_frame = s_endOfFrameRound;
			}
			else
			{
				// Any other yielded value, a Coroutine included, resumes on the next frame. Unity
				// instead waits for a yielded Coroutine to finish.
				co.m_wait = Coroutine.Wait.NextFrame;
			}
		}

		static void ResumeCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in s_coroutines.ToArray())
			{
				if (co.m_done) continue;
				if (co.m_owner.m_destroyed) { co.m_done = true; continue; }
				bool due;
				switch (co.m_wait)
				{
					case Coroutine.Wait.EndOfFrame: due = endOfFrame && co.m_frame < s_endOfFrameRound; break;
					case Coroutine.Wait.Seconds: due = !endOfFrame && co.m_frame < s_frame && s_time + Epsilon >= co.m_until; break;
					default: due = !endOfFrame && co.m_frame < s_frame; break;
				}
				if (due) Step(co);
			}
			s_coroutines.RemoveAll(co => co.m_done);
		}

		// ---- Invoke ----

		internal static void AddInvoke(MonoBehaviour target, string methodName, float time)
		{
			s_invokes.Add(new InvokeEntry { target = target, methodName = methodName, due = s_time + time, frame = s_frame, order = s_invokeOrder++ });
		}

		static void RunInvokes()
		{
			List<InvokeEntry> due = s_invokes.FindAll(e => e.frame < s_frame && s_time + Epsilon >= e.due);
			if (due.Count == 0) return;
			due.Sort((a, b) => a.due != b.due ? a.due.CompareTo(b.due) : a.order.CompareTo(b.order));
			foreach (InvokeEntry e in due)
			{
				s_invokes.Remove(e);
				if (e.target.m_destroyed) continue;
				if (!CallMessage(e.target, e.methodName))
					Debug.LogError("Trying to Invoke method: " + e.target.GetType().Name + "." + e.methodName + " couldn't be called.");
			}
		}

		// ---- Destroy ----

		internal static void QueueDestroy(Object obj)
		{
			if (Object.IsNull(obj)) return;
			if (obj.m_isAsset)
			{
				Debug.LogError("Destroying assets is not permitted: " + obj.name);
				return;
			}
			if (obj is Transform)
			{
				Debug.LogError("Destroying the transform component is not permitted: " + obj.name);
				return;
			}
			if (!s_toDestroy.Contains(obj)) s_toDestroy.Add(obj);
		}

		static void ProcessDestroys()
		{
			for (int guard = 0; guard < 100 && s_toDestroy.Count > 0; guard++)
			{
				Object[] batch = s_toDestroy.ToArray();
				s_toDestroy.Clear();
				foreach (Object o in batch) DestroyNow(o);
			}
		}

		internal static void DestroyNow(Object obj)
		{
			if (obj.m_destroyed) return;
			if (obj is GameObject go)
			{
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is MonoBehaviour mb && mb.m_enabledState)
					{
						mb.m_enabledState = false;
						CallMessage(mb, "OnDisable");
					}
				}
				foreach (Component c in go.m_components.ToArray())
				{
					if (c is MonoBehaviour mb)
					{
						StopCoroutines(mb);
						if (mb.m_awoken) CallMessage(mb, "OnDestroy");
					}
				}
				foreach (Transform child in go.transform.m_children.ToArray()) DestroyNow(child.m_gameObject);
				foreach (Component c in go.m_components) c.m_destroyed = true;
				go.m_destroyed = true;
				Transform t = go.transform;
				if ((object)t.m_parent != null && !t.m_parent.m_destroyed) t.m_parent.m_children.Remove(t);
				s_objects.Remove(go);
			}
			else if (obj is Component c)
			{
				if (c is MonoBehaviour mb)
				{
					if (mb.m_enabledState)
					{
						mb.m_enabledState = false;
						CallMessage(mb, "OnDisable");
					}
					StopCoroutines(mb);
					if (mb.m_awoken) CallMessage(mb, "OnDestroy");
				}
				c.m_destroyed = true;
				if ((object)c.m_gameObject != null) c.m_gameObject.m_components.Remove(c);
			}
			else
			{
				obj.m_destroyed = true;
			}
		}

		// Called by a pending scene load: destroys the roots not kept by DontDestroyOnLoad.
		internal static void UnloadScene()
		{
			foreach (GameObject go in s_objects.ToArray())
				if (!go.m_destroyed && (object)go.transform.m_parent == null && !go.m_dontDestroyOnLoad) DestroyNow(go);
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal enum Wait { NextFrame, Seconds, EndOfFrame }

		internal readonly MonoBehaviour m_owner;
		internal readonly IEnumerator m_routine;
		internal bool m_done;
		internal Wait m_wait;
		internal int m_frame;
		internal double m_until;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { m_owner = owner; m_routine = routine; }
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float m_seconds;
		public WaitForSeconds(float seconds) { m_seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }

	public class AsyncOperation : YieldInstruction
	{
		/// <summary>
		/// Always true in this stub, unlike Unity, where it stays false until the operation has
		/// finished.
		/// </summary>
		public bool isDone { get { return true; } }
	}
}
