/*
 * Checks the tower result popup for a win with rewards, a video doubling and Next, a loss with or
 * without continue, and Close fading back to the Lobby. The Show helper builds popup data whose
 * callbacks each log one word into a shared list, so each test asserts which callbacks ran and in
 * what order. Two more helpers read the reward labels and the visible objects as arrays in a fixed
 * order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class TowerResultTests : GameTest
{
	/// <summary>
	/// Every popup gets the same rewards. The one box is listed twice under Blue and once under
	/// Yellow, so the box labels read 2 and 1.
	/// </summary>
	static TowerResultPopup Show(bool win, bool validContinue, List<string> calls)
	{
		var box = new Box(BoxTable.GetData(1), 3, BoxRewardType.Fixed);
		var data = new TowerResultPopupData(win, validContinue,
			new Dictionary<RewardType, int> { { RewardType.Gold, 150 }, { RewardType.Diamond, 3 } },
			new Dictionary<BoxType, List<Box>> { { BoxType.Blue, new List<Box> { box, box } }, { BoxType.Yellow, new List<Box> { box } } },
			new Dictionary<int, int> { { Config.ITEM_ID_ENCHANT_STONE, 4 }, { Config.ITEM_ID_AWAKEN_STONE, 1 } },
			() => calls.Add("retry"), () => calls.Add("next"), () => calls.Add("continue"), () => calls.Add("double"));
		var popup = (TowerResultPopup)PopupUI.ShowPopup(PopupType.TowerResultPopup, data);
		Engine.Run(0.4f);
		return popup;
	}

	static string[] Rewards(TowerResultPopup p)
	{
		return new[] { p.m_goldValueLabel.text, p.m_diaValueLabel.text, p.m_blueBoxValueLabel.text, p.m_yellowBoxValueLabel.text, p.m_enchantStoneValueLabel.text, p.m_awakenStoneValueLabel.text };
	}

	static bool[] Shown(TowerResultPopup p)
	{
		// The order is win, lose, next, continue, double reward, extra spine, and the expected
		// bool arrays in the tests follow it.
		return new[] { p.m_winObject.activeSelf, p.m_loseObject.activeSelf, p.m_nextButtonObject.activeSelf, p.m_continueButtonObject.activeSelf, p.m_doubleRewardButton.gameObject.activeSelf, p.m_extraSpine.activeSelf };
	}

	// A win shows its rewards, the video doubles them once, Next runs its callback and closes.
	[Fact]
	public void WinShowsRewardsDoublesThemAndGoesNext()
	{
		var calls = new List<string>();
		var popup = Show(true, true, calls);

		Assert.True(popup.m_layer.activeSelf);
		Assert.Equal(new[] { true, false, true, false, true, true }, Shown(popup));
		Assert.Equal("win", popup.m_titleSprite.spriteName);
		Assert.Equal(new[] { "150", "3", "2", "1", "4", "1" }, Rewards(popup));
		var buttons = popup.m_menuGrid.GetComponentsInChildren<dhUIButton>();
		// The four menu buttons sit 200 apart, starting at 0.
		Assert.Equal(new[] { 0f, 200f, 400f, 600f }, Array.ConvertAll(buttons, b => b.transform.localPosition.x));

		// The labels stay at 150 until a frame passes. Only then does the double callback run and
		// every reward show twice its value, so 150 becomes 300 and 3 becomes 6.
		popup.onClickDoubleReward();
		Assert.Equal("150", popup.m_goldValueLabel.text);
		Engine.Frame();
		Assert.Equal(new[] { "double" }, calls);
		Assert.Equal(new[] { "300", "6", "4", "2", "8", "2" }, Rewards(popup));
		Assert.False(popup.m_doubleRewardButton.Enabled);
		// A second click on the now disabled button adds nothing to calls.
		popup.m_doubleRewardButton.OnClick();
		Engine.Frame();
		Assert.Single(calls);

		popup.onClickNext();
		Assert.Equal(new[] { "double", "next" }, calls);
		// Next takes the popup off the top at once, but the object is only destroyed after the
		// following frame.
		Assert.NotSame(popup, PopupUI.Top);
		Engine.Frame();
		Assert.False(popup);
	}

	// A loss shows the lose screen, continue only when allowed and after a watched video; retry closes.
	[Fact]
	public void LossOffersContinueOnlyWhenAllowed()
	{
		var calls = new List<string>();
		var denied = Show(false, false, calls);
		Assert.Equal(new[] { false, true, false, false, false, false }, Shown(denied));
		Assert.Equal("lose", denied.m_titleSprite.spriteName);
		Assert.Equal("0", denied.m_goldValueLabel.text);
		denied.onClickRetry();
		Assert.Equal(new[] { "retry" }, calls);
		Engine.Frame();
		Assert.False(denied);

		var allowed = Show(false, true, calls);
		Assert.Equal(new[] { false, true, false, true, false, true }, Shown(allowed));
		allowed.onClickContinue();
		// Continue keeps the popup on top. The continue callback and the destruction only come
		// after 0.1 seconds.
		Assert.Same(allowed, PopupUI.Top);
		Engine.Run(0.1f);
		Assert.Equal(new[] { "retry", "continue" }, calls);
		Assert.False(allowed);
	}

	// Close fades to the Lobby, which loads again, and gives touch back.
	[Fact]
	public void CloseFadesBackToLobby()
	{
		var calls = new List<string>();
		var popup = Show(true, false, calls);
		var loaded = new List<string>();
		Action<Scene, LoadSceneMode> onLoaded = (scene, mode) => loaded.Add(scene.name);
		SceneManager.sceneLoaded += onLoaded;
		try
		{
			popup.onClickClose();
			// Touch is off during the fade and back on once the Lobby has loaded within one
			// second. No result callback runs on Close.
			Assert.False(SMUser.TouchEnabled);
			Engine.Run(1f);
		}
		finally
		{
			SceneManager.sceneLoaded -= onLoaded;
		}
		Assert.Equal(new[] { "Lobby" }, loaded);
		Assert.False(popup);
		Assert.True(SMUser.TouchEnabled);
		Assert.Empty(calls);
	}
}
