using System.Linq;
using UnityEngine;
using Xunit;

public class WeaponPopupTests : GameTest
{
	static string[] Names(SimpleMaterialCell[] cells)
	{
		return cells.Select(c => c.gameObject.activeSelf ? c.m_nameLabel.text : null).ToArray();
	}

	// The weapon's info button shows where its materials drop: the unit's and the tower's (Hell) cells.
	[Fact]
	public void WeaponInfoShowsUnitAndTowerMaterials()
	{
		var layer = Object.Instantiate(Resources.Load<GameObject>("UI/InventoryWeaponLayer")).GetComponent<InventoryWeaponLayer>();
		layer.m_weaponInfoUI.onClickInfo();
		var popup = Assert.IsType<WeaponInfoPopup>(PopupUI.Top);
		Assert.Equal("Wooden Sword", popup.m_weaponInfoUI.m_nameLabel.text);
		Assert.Equal("Training Doll", popup.m_trainingDollInfoUI.m_statusUI.m_nameValueLabel.text);
		Assert.Equal(new[] { "Iron Ore", "Wolf Fang", null, null }, Names(popup.m_cells));
		Assert.Equal(new[] { "Wolf Fang", "Fire Crystal", "Fire Crystal", "Dragon Scale" }, Names(popup.m_towerCells));

		// The same popup filled again starts each list at its first cell.
		foreach (var cell in popup.m_towerCells)
			cell.gameObject.SetActive(false);
		popup.SetPopupInfo(PopupType.WeaponInfoPopup, new WeaponInfoPopupData(WeaponTable.GetData(1)));
		Assert.Equal(new[] { "Wolf Fang", "Fire Crystal", "Fire Crystal", "Dragon Scale" }, Names(popup.m_towerCells));
	}

	// A cost cell opens the info of the first weapon whose recipe needs that material.
	[Fact]
	public void MaterialCellOpensFirstWeaponNeedingIt()
	{
		var fang = InventoryManager.Instance.AddWeapon(WeaponTable.GetData(3));
		var enchant = Open<WeaponEnchantPopup>(PopupType.WeaponEnchantPopup, new WeaponEnchantPopupData(fang, null));
		Engine.Run(0.5f);
		var cell = Assert.Single(enchant.m_gird.GetComponentsInChildren<MaterialCell>());
		Assert.Equal("Wolf Fang", cell.m_nameLabel.text);
		cell.SendMessage("OnClick");
		Assert.Equal("Iron Sword", Assert.IsType<WeaponInfoPopup>(PopupUI.Top).m_weaponInfoUI.m_nameLabel.text);
	}

	// Only owned weapons valid for the tower are listed, 7 a row; the first is selected; Select hands the chosen one back.
	[Fact]
	public void SelectWeaponListsValidWeaponsAndHandsBackChoice()
	{
		var inv = InventoryManager.Instance;
		inv.AddWeapon(WeaponTable.GetData(2));
		for (int i = 0; i < 7; i++)
			inv.AddWeapon(WeaponTable.GetData(3));
		var slayer = inv.AddWeapon(WeaponTable.GetData(4));
		Weapon chosen = null;
		var popup = Open<SelectWeaponPopup>(PopupType.SelectWeaponPopup, new SelectWeaponPopupData(TowerTable.GetData(2), w => chosen = w));

		var rows = popup.m_ListView.GetComponentsInChildren<InventoryRowCell>();
		var shown = rows.Select(r => r.m_cells.Where(c => c.gameObject.activeSelf).Select(c => c.weapon.Data.id).ToArray()).ToArray();
		Assert.Equal(new[] { new[] { 1, 3, 3, 3, 3, 3, 3 }, new[] { 3, 4 } }, shown);
		Assert.Equal(new Vector3(0f, -200f, 0f), rows[1].transform.localPosition);
		Assert.True(rows[0].GetCell(0).m_selectObject.activeSelf);
		Assert.Equal("Wooden Sword", popup.m_weaponInfoUI.m_nameLabel.text);

		rows[1].GetCell(1).SendMessage("OnClick");
		Assert.False(rows[0].GetCell(0).m_selectObject.activeSelf);
		popup.onClickSelect();
		Assert.Same(slayer, chosen);
		Assert.Null(PopupUI.Top);
	}
}
