// Stand-in for Stan's Assets' SA.Common.Pattern.Singleton<T>: a lazily found or created MonoBehaviour singleton.
using UnityEngine;

namespace SA.Common.Pattern
{
	public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T s_instance;

		// The scene's instance, else a new object named after the type. A created one is a service of
		// the app, kept across scene loads.
		public static T Instance
		{
			get
			{
				if (s_instance == null)
				{
					s_instance = FindObjectOfType(typeof(T)) as T;
					if (s_instance == null)
					{
						GameObject go = new GameObject();
						go.name = typeof(T).FullName;
						s_instance = go.AddComponent<T>();
						DontDestroyOnLoad(go);
					}
				}
				return s_instance;
			}
		}
	}
}
