// Stand-in for UnityEngine.SceneManagement: SceneManager (scene loads complete at the end of the frame), Scene,
// LoadSceneMode.
using System;

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		internal string m_name;
		public string name { get { return m_name; } }
	}

	public enum LoadSceneMode { Single, Additive }

	public static class SceneManager
	{
		const string FirstScene = "Splash";
		static string s_activeScene = FirstScene;
		static string s_pendingScene;

		public static event Action<Scene, LoadSceneMode> sceneLoaded;

		// Completes at the end of the current frame: the old scene's objects (but those kept by
		// DontDestroyOnLoad) are destroyed, then sceneLoaded is raised.
		public static void LoadScene(string sceneName) { s_pendingScene = sceneName; }

		public static Scene GetActiveScene() { return new Scene { m_name = s_activeScene }; }

		internal static void CompletePendingLoad()
		{
			if (s_pendingScene == null) return;
			string sceneName = s_pendingScene;
			s_pendingScene = null;
			Engine.UnloadScene();
			s_activeScene = sceneName;
			Action<Scene, LoadSceneMode> handler = sceneLoaded;
			if (handler != null) handler(GetActiveScene(), LoadSceneMode.Single);
		}

		internal static void Reset()
		{
			s_pendingScene = null;
			s_activeScene = FirstScene;
		}
	}
}
