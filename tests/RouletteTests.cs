/*
 * Drives RoulettePopup and RouletteManager through spins, the daily video limit, the lock timer,
 * closing mid-spin and save and load. A spin is started with onClickStart, and frames run until
 * isPlayRoulette clears. The reward is then read from the GainEffectPopup left on top. The first
 * test predicts the reward itself: it seeds UnityEngine.Random with 7, walks the pool's rates and
 * reseeds with 7 before starting the popup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class RouletteTests : GameTest
{
	static RouletteManager Manager { get { return RouletteManager.Instance; } }

	/// <summary>
	/// Frames are capped at 900, so a wheel that never stops fails the assert instead of hanging.
	/// The gain popup is dismissed so the next spin starts clean.
	/// </summary>
	static void Spin(RoulettePopup popup)
	{
		popup.onClickStart();
		for (int i = 0; i < 900 && popup.isPlayRoulette; i++)
			Engine.Frame();
		Assert.False(popup.isPlayRoulette);
		Assert.IsType<GainEffectPopup>(PopupUI.Top).onClickOk();
	}

	// The day's first spin is free; the wheel stops on the rolled reward, which is granted and shown.
	[Fact]
	public void FirstSpinIsFreeAndGrantsTheRolledReward()
	{
		var pool = RewardPoolTable.GetData(RoulettePopup.ROULETTE_REWARD_POOL_ID);
		UnityEngine.Random.InitState(7);
		float roll = UnityEngine.Random.value;
		int index = 0;
		// Subtracting rates walks the cumulative bands: with rates 0.3 and 0.7 and a roll of 0.5,
		// 0.5 ≥ 0.3 leaves 0.2 at index 1, and 0.2 < 0.7 stops there.
		while (roll >= pool.RewardRates[index])
			roll -= pool.RewardRates[index++];
		int held = Held.Count(pool.RewardTypes[index], pool.RewardIds[index]);

		var popup = Open<RoulettePopup>(PopupType.RoulettePopup);
		Assert.Equal("START", popup.m_timerUI.m_timerLabel.text);
		Assert.False(popup.m_adButtonObject.activeSelf);
		// Reseeding only reproduces the predicted reward if the popup's first draw after the click
		// is its reward roll.
		UnityEngine.Random.InitState(7);
		popup.onClickStart();
		Assert.Equal(1, Manager.Count);
		Assert.True(popup.isPlayRoulette);
		for (int i = 0; i < 900 && popup.isPlayRoulette; i++)
			Engine.Frame();

		// The wheel's z angle divided by 45 gives the slot, for example 100° → floor(2.22) = 2.
		Assert.Equal(index, Mathf.FloorToInt(popup.m_rouletteUI.transform.localRotation.eulerAngles.z / 45f));
		Assert.Equal(held + pool.RewardValues[index], Held.Count(pool.RewardTypes[index], pool.RewardIds[index]));
		var gain = Assert.IsType<GainEffectPopup>(PopupUI.Top);
		Assert.Equal("x" + pool.RewardValues[index], gain.m_valueLabel.text);
		Assert.Equal(Util.GetRewardTypeIconFileName(pool.RewardTypes[index], pool.RewardIds[index]), gain.m_iconSprite.spriteName);
		Assert.True(popup.m_adButtonObject.activeSelf);
	}

	// After the free spin each spin waits for a watched video; five a day, then locked until midnight.
	[Fact]
	public void LaterSpinsNeedAVideoUpToTheLimitThenTheTimerRuns()
	{
		var popup = Open<RoulettePopup>(PopupType.RoulettePopup);
		Spin(popup);
		// Spins n = 2 through MAX + 1 each need a video. The label counts the videos already
		// watched, and Count rises only on the frame after the click, not during it.
		for (int n = 2; n <= RouletteManager.MAX_DAILY_WATCH_AD_COUNT + 1; n++)
		{
			Assert.True(Manager.Valid);
			Assert.Equal($"{n - 2}/{RouletteManager.MAX_DAILY_WATCH_AD_COUNT}", popup.m_adCountLabel.text);
			popup.onClickStart();
			Assert.Equal(n - 1, Manager.Count);
			Engine.Frame();
			Assert.Equal(n, Manager.Count);
			Spin(popup);
		}

		Assert.False(Manager.Valid);
		Assert.False(popup.m_startButton.Enabled);
		Assert.False(popup.m_adButtonObject.activeSelf);
		Assert.True(popup.m_timerUI.gameObject.activeSelf);
		var now = SMWWW.instance.GetServerTime();
		var shown = TimeSpan.ParseExact(popup.m_timerUI.m_timerLabel.text, @"hh\:mm\:ss", null);
		// The timer must show, within 30 s, the time left until the server's next midnight, and it
		// must fall by about 3 s over 3 s of frames.
		Assert.InRange((now.AddDays(1).Date - now - shown).TotalSeconds, -30, 30);
		Engine.Run(3f);
		Assert.InRange((shown - TimeSpan.ParseExact(popup.m_timerUI.m_timerLabel.text, @"hh\:mm\:ss", null)).TotalSeconds, 2, 4);

		// The disabled start button neither spins nor changes Count.
		popup.m_startButton.OnClick();
		Engine.Run(1f);
		Assert.Equal(RouletteManager.MAX_DAILY_WATCH_AD_COUNT + 1, Manager.Count);
		Assert.False(popup.isPlayRoulette);
	}

	// Closing mid-spin warns and keeps the popup; after the spin it closes.
	[Fact]
	public void ClosingMidSpinWarns()
	{
		var popup = Open<RoulettePopup>(PopupType.RoulettePopup);
		popup.onClickStart();
		Engine.Run(0.5f);
		popup.onClickClose();
		var warning = Assert.IsType<CommonMessagePopup>(PopupUI.Top);
		Assert.Equal(LangPack.Get("WarningRoulette"), warning.m_descLabel.text);
		warning.onClickOk();
		// Fifteen seconds lets the spin finish; the popup survives, and only after the gain popup
		// is dismissed does closing destroy it.
		Engine.Run(15f);
		Assert.True(popup);
		PopupUI.Top.onClickOk();
		popup.onClickClose();
		Engine.Frame();
		Assert.False(popup);
	}

	// The count and last time survive a load; a save from yesterday starts a new free day; offline locks.
	[Fact]
	public void CountAndTimeSurviveLoad()
	{
		var popup = Open<RoulettePopup>(PopupType.RoulettePopup);
		Spin(popup);
		Manager.LoadData();
		Assert.Equal(1, Manager.Count);
		Assert.False(Manager.isFree);

		// A save from the day before, with Count 5, is written encrypted under the same key;
		// loading it makes the first spin free again.
		var json = MiniJSON.Json.Serialize(new Dictionary<string, object> { { "Count", 5 }, { "LastWatchTime", SMWWW.instance.GetServerTime().AddDays(-1).ToString() } });
		PlayerPrefs.SetString(Config.SAVE_ROULETTE_KEY, Util.Encrypt(json));
		Manager.LoadData();
		Assert.True(Manager.isFree);

		Application.internetReachability = NetworkReachability.NotReachable;
		popup.Refresh();
		Assert.False(popup.m_startButton.Enabled);
	}
}
