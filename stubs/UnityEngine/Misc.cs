// Stand-in for UnityEngine: assets, built-in components, platform services and attributes (Debug, Screen,
// PlayerPrefs, Application, Handheld, AndroidJavaObject, TextAsset, Texture, Sprite, audio, renderers, colliders,
// Camera, ParticleSystem, ScriptableObject).
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Writes to the process console, with warnings and errors on standard error behind a
		/// prefix; Unity's overloads that take a context object are absent.
		/// </summary>
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed at 1136 by 640 whatever the display, where Unity reports the actual screen or
		/// window size.
		/// </summary>
		public static int width { get { return 1136; } }
		public static int height { get { return 640; } }
	}

	// In memory only.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> s_values = new Dictionary<string, object>();

		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue)
		{
			return s_values.TryGetValue(key, out object v) && v is string s ? s : defaultValue;
		}
		public static void SetString(string key, string value) { s_values[key] = value; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue)
		{
			return s_values.TryGetValue(key, out object v) && v is int i ? i : defaultValue;
		}
		public static void SetInt(string key, int value) { s_values[key] = value; }
		public static void DeleteAll() { s_values.Clear(); }
	}

	public enum RuntimePlatform { OSXEditor, WindowsEditor, IPhonePlayer, Android, LinuxPlayer }

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application
	{
		/// <summary>
		/// Settable here and Android until changed or reset, while Unity's Application.platform is
		/// read-only and names the platform actually running.
		/// </summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;

		internal static void ResetDefaults()
		{
			platform = RuntimePlatform.Android;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }

	public static class Handheld
	{
		// No movie here: logs and reports it played.
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode)
		{
			Debug.Log("Movie: " + path + " (" + controlMode + ")");
			return true;
		}
	}

	// A device stand-in: the activity, its content resolver and Settings.Secure's android_id.
	public class AndroidJavaObject
	{
		internal readonly string m_className;

		public AndroidJavaObject(string className, params object[] args) { m_className = className; }

		public T Call<T>(string methodName, params object[] args)
		{
			if (m_className == "android.app.Activity" && methodName == "getContentResolver")
				return (T)(object)new AndroidJavaObject("android.content.ContentResolver");
			// Only the calls matched above are answered; anything else throws
			// NotSupportedException, where Unity would pass the call on to Java.
			throw new NotSupportedException("AndroidJavaObject stand-in: " + m_className + "." + methodName);
		}

		public T GetStatic<T>(string fieldName)
		{
			if (m_className == "com.unity3d.player.UnityPlayer" && fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject("android.app.Activity");
			throw new NotSupportedException("AndroidJavaObject stand-in: " + m_className + "." + fieldName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			if (m_className == "android.provider.Settings$Secure" && methodName == "getString"
				&& args.Length == 2 && args[1] as string == "android_id")
				return (T)(object)DeviceId();
			throw new NotSupportedException("AndroidJavaObject stand-in: " + m_className + "." + methodName);
		}

		// Stable per machine: 16 hex digits of a hash of the machine name.
		static string DeviceId()
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(Environment.MachineName));
			return Convert.ToHexString(hash, 0, 8).ToLowerInvariant();
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public class ScriptableObject : Object { }

	public class TextAsset : Object
	{
		internal string m_text;
		public string text { get { return m_text; } }
	}

	public class Texture : Object
	{
		internal int m_width = 1;
		internal int m_height = 1;
		public int width { get { return m_width; } }
		public int height { get { return m_height; } }
	}

	public class Texture2D : Texture { }

	public class Sprite : Object
	{
		internal Texture2D m_texture;
		public Texture2D texture { get { return m_texture; } }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		const float StandInClipLength = 1f;   // no audio data here: every clip lasts this long

		bool m_playing;
		float m_playStart;

		public AudioClip clip { get; set; }
		public bool loop { get; set; }

		public bool isPlaying { get { return m_playing && (loop || Time.time - m_playStart < StandInClipLength); } }

		public void Play() { m_playing = true; m_playStart = Time.time; }
		public void Stop() { m_playing = false; }
		/// <summary>
		/// The clip argument is ignored: this only marks the source as playing for the fixed clip
		/// length, while Unity plays the given clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) { m_playing = true; m_playStart = Time.time; }
	}

	public class Renderer : Component
	{
		public Bounds bounds { get; set; }
		public int sortingOrder { get; set; }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	public class Collider : Component
	{
		public Bounds bounds { get; set; }
		public bool enabled { get; set; } = true;
	}

	public class Collider2D : Behaviour
	{
		public Vector2 offset { get; set; }
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1f, 1f);
	}

	public class CircleCollider2D : Collider2D
	{
		public float radius { get; set; } = 0.5f;
	}

	public class Camera : Behaviour
	{
		public Rect pixelRect { get; set; } = new Rect(0f, 0f, Screen.width, Screen.height);
	}

	public class ParticleSystem : Component
	{
		internal float m_duration = 1f;
		bool m_playing;
		float m_playStart;

		public struct MainModule
		{
			internal ParticleSystem m_system;
			public float duration { get { return m_system.m_duration; } set { m_system.m_duration = value; } }
		}

		public MainModule main { get { return new MainModule { m_system = this }; } }

		public bool isPlaying { get { return m_playing && Time.time - m_playStart < m_duration; } }

		public void Play() { m_playing = true; m_playStart = Time.time; }
		public void Stop() { m_playing = false; }
	}

	// ---- attributes ----

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class HeaderAttribute : Attribute
	{
		public readonly string header;
		public HeaderAttribute(string header) { this.header = header; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public class TooltipAttribute : Attribute
	{
		public readonly string tooltip;
		public TooltipAttribute(string tooltip) { this.tooltip = tooltip; }
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class HideInInspector : Attribute { }

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type m_Type0;
		/// <summary>
		/// Only the one-type constructor exists; Unity's RequireComponent also takes two or three
		/// types.
		/// </summary>
		public RequireComponent(Type requiredComponent) { m_Type0 = requiredComponent; }
	}
}
