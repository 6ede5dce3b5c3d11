// The start. It does the host's part (what the engine and the scenes do for the scripts) and no more:
// the server stand-in and the addresses pointed at it, the splash scene's objects, each later scene's
// objects as it loads, the frames, and typed lines standing for the player's touches.
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Host
{
	public static void Start()
	{
		string url = LocalServer.Start();
		Config.TIME_SERVER_URL = url;
		Config.TIME_SERVER_SUB_URL = url;
		Config.RECEIPT_CHECK_URL = url + "checkreceipt/checkReceipt";

		SceneManager.sceneLoaded -= OnSceneLoaded;
		SceneManager.sceneLoaded += OnSceneLoaded;
	}

	// What each scene holds: the title runs the game's start, the lobby holds the UI root the popups open under.
	static void OnSceneLoaded(Scene scene, LoadSceneMode mode)
	{
		Debug.Log("Scene loaded: " + scene.name);
		if (scene.name == "Title")
		{
			new GameObject("TitleUI").AddComponent<TitleUI>();
		}
		else if (scene.name == "Lobby")
		{
			new GameObject("UI Root").AddComponent<UIRoot>();
		}
	}

	// The splash scene: SplashUI with its two logos; the second logo and its background sit under an
	// inactive object that SplashUI activates.
	public static SplashUI BuildSplash()
	{
		Debug.Log("Scene: Splash");
		var root = new GameObject("Splash");
		root.AddComponent<UIRoot>();
		var splash = root.AddComponent<SplashUI>();

		var lornerenLogo = new GameObject("LornerenLogo");
		lornerenLogo.transform.parent = root.transform;
		lornerenLogo.SetActive(false);

		splash.m_logo1 = Logo("Logo1", root, false);
		splash.m_lornerenLogoObject = lornerenLogo;
		splash.m_logo2 = Logo("Logo2", lornerenLogo, true);
		splash.m_logo2BG = Logo("Logo2BG", lornerenLogo, true);
		return splash;
	}

	static TweenAlpha Logo(string name, GameObject parent, bool active)
	{
		var go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.SetActive(active);
		go.AddComponent<UISprite>().alpha = 0f;
		var tween = go.AddComponent<TweenAlpha>();
		tween.from = 0f;
		tween.to = 1f;
		tween.duration = 1f;
		return tween;
	}

	// Runs frames until the scene is loaded, at most for the given simulated seconds.
	public static bool RunUntilScene(string sceneName, float seconds)
	{
		for (float t = 0f; t < seconds; t += 1f / 30f)
		{
			if (SceneManager.GetActiveScene().name == sceneName)
				return true;
			Engine.Frame();
		}
		return SceneManager.GetActiveScene().name == sceneName;
	}
}

public static class Program
{
	public static int Main()
	{
		Host.Start();
		Host.BuildSplash();
		if (!Host.RunUntilScene("Lobby", 60f))
		{
			Console.Error.WriteLine("The Lobby was not reached.");
			return 1;
		}
		Engine.Run(1f);
		Console.WriteLine("Lobby ready. Lines: open <PopupType>, type <text>, click <handler>, wait <seconds>, show");

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
				continue;
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string arg = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			Console.WriteLine("> " + line);
			try
			{
				Do(verb, arg);
			}
			catch (Exception e)
			{
				Console.WriteLine(e.GetType().Name + ": " + e.Message);
			}
			Engine.Frame();
		}

		LocalServer.Stop();
		return 0;
	}

	static void Do(string verb, string arg)
	{
		PopupUI top = PopupUI.Top;
		switch (verb)
		{
			case "open":
				PopupUI.ShowPopup((PopupType)Enum.Parse(typeof(PopupType), arg), null);
				break;
			case "type":
				if (top)
					top.GetComponentInChildren<UIInput>().value = arg;
				break;
			case "click":
				if (top)
					top.gameObject.SendMessage(arg);
				break;
			case "wait":
				Engine.Run(float.Parse(arg, System.Globalization.CultureInfo.InvariantCulture));
				break;
			case "show":
				Show(top);
				break;
			default:
				Console.WriteLine("Unknown line: " + verb);
				break;
		}
	}

	static void Show(PopupUI top)
	{
		if (!top)
		{
			Console.WriteLine("(no popup open)");
			return;
		}
		Console.WriteLine("[" + top.name + "]");
		foreach (var label in top.GetComponentsInChildren<UILabel>())
		{
			if (!string.IsNullOrEmpty(label.text))
				Console.WriteLine("  " + label.name + ": " + label.text);
		}
		foreach (var sprite in top.GetComponentsInChildren<UISprite>())
		{
			if (!string.IsNullOrEmpty(sprite.spriteName))
				Console.WriteLine("  " + sprite.name + " (sprite): " + sprite.spriteName);
		}
	}
}
