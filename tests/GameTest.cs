using UnityEngine;
using Xunit;

// The engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts as the game does: a fresh engine with no saved state, the server stand-in, the title
/// scene's start (every table and saved state loaded) and the fade to the Lobby.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Host.Start();
		new GameObject("TitleUI").AddComponent<TitleUI>();
		Assert.True(Host.RunUntilScene("Lobby", 10f));
		Engine.Run(0.5f);
	}

	protected static T Open<T>(PopupType type, PopupData data = null) where T : PopupUI
	{
		var popup = PopupUI.ShowPopup(type, data) as T;
		Assert.NotNull(popup);
		return popup;
	}
}
