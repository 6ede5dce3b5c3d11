/*
 * Xunit tests that drive the attendance popup through the GameTest helpers. Each test opens the
 * popup, advances engine time, then checks gold, cash and the stamp object on each day cell. To
 * give the manager an earlier streak, Save writes an encrypted record straight into PlayerPrefs,
 * and AttendanceManager.LoadData must run before the popup opens so that the record is read. Held
 * maps a reward type and id to the amount the player holds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class AttendanceTests : GameTest
{
	/// <summary>
	/// Reward values indexed by streak position, so RewardValues[k] is what the day at cell k
	/// grants.
	/// </summary>
	static RewardPoolData Pool { get { return RewardPoolTable.GetData(AttendanceManager.ATTENDANCE_REWARD_POOL_ID); } }

	// The first open of a server day grants that day's reward and stamps it; a second open grants nothing.
	[Fact]
	public void FirstOpenOfTheDayGrantsTheRewardOnce()
	{
		var popup = Open<AttendancePopup>(PopupType.AttendancePopup);
		Assert.Equal(Pool.RewardValues[0], Wealth.Instance.Gold);
		Assert.Equal("DAY 1", popup.m_cells[0].m_dayLabel.text);
		Assert.Equal(Pool.RewardValues[1].ToString(), popup.m_cells[1].m_valueLabel.text);
		Assert.False(popup.m_cells[0].m_stampObject.activeSelf);
		Engine.Run(1f);
		Assert.True(popup.m_layer.activeSelf);
		Assert.True(popup.m_cells[0].m_stampObject.activeSelf);
		Assert.False(popup.m_cells[1].m_stampObject.activeSelf);
		popup.HideUI();
		Engine.Frame();

		popup = Open<AttendancePopup>(PopupType.AttendancePopup);
		Engine.Run(1f);
		Assert.Equal(Pool.RewardValues[0], Wealth.Instance.Gold);
		Assert.Equal(0, Wealth.Instance.Cash);
		Assert.True(popup.m_cells[0].m_stampObject.activeSelf);
	}

	// A save from yesterday continues the streak, an older one restarts at day 1, the week wraps.
	[Theory]
	[InlineData(-1, 2, 3)]
	[InlineData(-2, 2, 0)]
	[InlineData(-1, 6, 0)]
	public void TheDayChangeContinuesOrRestartsTheStreak(int days, int savedIndex, int expectedIndex)
	{
		// Trace of the cases: saved at index 2 yesterday gives index 3; saved two days ago
		// restarts at 0; saved at index 6 yesterday wraps to 0, since the week has the seven cells
		// checked below.
		Save(savedIndex, SMWWW.instance.GetServerTime().AddDays(days));
		AttendanceManager.Instance.LoadData();
		var popup = Open<AttendancePopup>(PopupType.AttendancePopup);
		Assert.Equal(Pool.RewardValues[expectedIndex], Wealth.Instance.Gold);
		// On opening, only the cells before today's index are stamped; today's stamp appears after
		// the one-second run.
		for (int i = 0; i < 7; i++)
			Assert.Equal(i < expectedIndex, popup.m_cells[i].m_stampObject.activeSelf);
		Engine.Run(1f);
		Assert.True(popup.m_cells[expectedIndex].m_stampObject.activeSelf);

		// Reloading after the claim on the same server day must not offer the reward again.
		AttendanceManager.Instance.LoadData();
		Assert.False(AttendanceManager.Instance.ValidReward);
	}

	// A restart on the day of a claim keeps the streak.
	[Fact]
	public void RestartOnTheClaimDayKeepsTheStreak()
	{
		// A claim at index 1 dated today, so nothing is granted, and the next index to claim stays
		// 2.
		Save(1, SMWWW.instance.GetServerTime());
		AttendanceManager.Instance.LoadData();
		var popup = Open<AttendancePopup>(PopupType.AttendancePopup);
		Assert.Equal(0, Wealth.Instance.Gold);
		Assert.True(popup.m_cells[1].m_stampObject.activeSelf);
		Assert.Equal(2, AttendanceManager.Instance.RewardIndex);
	}

	// Offline (no server time) nothing is granted.
	[Fact]
	public void OfflineGrantsNothing()
	{
		// Reachability is cut before the popup opens, so no server time is ever obtained and
		// LastDateTime keeps DateTime.MinValue.
		Application.internetReachability = NetworkReachability.NotReachable;
		Open<AttendancePopup>(PopupType.AttendancePopup);
		Engine.Run(1f);
		Assert.Equal(0, Wealth.Instance.Gold);
		Assert.Equal(DateTime.MinValue, AttendanceManager.Instance.LastDateTime);
	}

	static void Save(int index, DateTime date)
	{
		// The date goes in as DateTime.ToString(), so its text follows the current culture's
		// format.
		var json = MiniJSON.Json.Serialize(new Dictionary<string, object> { { "LastRewardIndex", index }, { "LastDateTime", date.ToString() } });
		PlayerPrefs.SetString(Config.SAVE_ATTENDANCE_KEY, Util.Encrypt(json));
	}
}

static class Held
{
	// How much of a reward the player holds now.
	public static int Count(RewardType type, int id)
	{
		// Only these four reward types are counted; any other, such as Potion or Box, throws
		// ArgumentException.
		switch (type)
		{
			case RewardType.Gold: return Wealth.Instance.Gold;
			case RewardType.Diamond: return Wealth.Instance.Cash;
			case RewardType.Item: return ItemManager.Instance.GetItemCount(id);
			case RewardType.Material: return InventoryManager.Instance.GetMaterialCount(id);
			default: throw new ArgumentException(type.ToString());
		}
	}
}
