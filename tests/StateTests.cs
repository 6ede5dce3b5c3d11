using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class StateTests : GameTest
{
	public StateTests() { LangPack.langType = LangPack.LangType.english; }

	// A floor's chosen level is kept (the last choice), read back after load, 0 when unset.
	[Fact]
	public void TowerLevelRecordsKeptAndReloaded()
	{
		var records = RecordManager.Instance;
		records.SelectTowerLevel(1, 2);
		records.SelectTowerLevel(1, 1);
		records.SelectTowerLevel(2, 2);
		records.LoadTowerLevelRecord();
		Assert.Equal((1, 2, 0), (records.GetTowerStageLevel(1), records.GetTowerStageLevel(2), records.GetTowerStageLevel(3)));
	}

	// The total sums the equipped weapon's skills, the collection buffs and an active potion (Lobby only); the list has a line each.
	[Fact]
	public void BuffTotalAndList()
	{
		var iron = InventoryManager.Instance.AddWeapon(WeaponTable.GetData(2));
		SMUser.Instance.EquipCharacter.EquipWeapon(iron, true);
		CollectManager.Instance.CheckWeapon(new Weapon(new Dictionary<string, object> { ["ID"] = 1L, ["Key"] = 99L, ["Enchant"] = 20L, ["Attack"] = 5L }));
		PotionManager.Instance.AddPotion(2, 1);
		Assert.Equal(12f, BuffManager.Instance.GetBuffValue(SkillType.Attack));
		PotionManager.Instance.GetPotionWithSkillType(SkillType.Attack).isUse = true;
		Assert.Equal(22f, BuffManager.Instance.GetBuffValue(SkillType.Attack));

		var popup = Open<BuffListPopup>(PopupType.BuffListPopup);
		Assert.Equal(new[] {
			"Wooden Sword collection: Attack +1", "Wooden Sword +20 enchant: Attack +5", "Iron Sword collection: Attack +3",
			"Iron Sword - [00b5feff] Attack +3[-]", "Iron Sword - [00b5feff] Attack Speed +0.05[-]" },
			popup.m_grid.GetComponentsInChildren<BuffListCell>().Select(c => c.m_label.text));

		SceneTransitionManager.Instance.Show(SceneTransitionManager.Scene.Awaken, () => { });
		Assert.Equal(12f, BuffManager.Instance.GetBuffValue(SkillType.Attack));
	}

	static GameObject Badge(GameObject hud, string name)
	{
		var badge = new GameObject(name);
		badge.transform.parent = hud.transform;
		return badge;
	}

	// The collect flag is kept in PlayerPrefs; the achievement badge follows a first make; the awaken badge a payable recipe.
	[Fact]
	public void BadgesFollowGameState()
	{
		var hud = new GameObject("HUD");
		var badges = hud.AddComponent<BadgeManager>();
		badges.m_collect = Badge(hud, "Collect");
		badges.m_achievement = Badge(hud, "Achievement");
		badges.m_awaken = Badge(hud, "Awaken");
		badges.UpdateCollect(false);
		badges.Refresh();
		Assert.Equal((false, false, false), (badges.m_collect.activeSelf, badges.m_achievement.activeSelf, badges.m_awaken.activeSelf));

		var inv = InventoryManager.Instance;
		Wealth.Instance.AddGold(3500);
		inv.AddMaterial(1, 3);
		inv.AddMaterial(2, 2);
		inv.MakeWeapon(WeaponTable.GetData(2));
		badges.Refresh();
		Assert.Equal((true, true), (badges.m_collect.activeSelf, badges.m_achievement.activeSelf));

		inv.AddMaterial(4, 1);
		ItemManager.Instance.AddItem(2, 2);
		Assert.False(badges.m_awaken.activeSelf);
		ItemManager.Instance.AddItem(2, 1);
		Assert.True(badges.m_awaken.activeSelf);
	}
}
