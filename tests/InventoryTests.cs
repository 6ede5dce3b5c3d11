using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryTests : GameTest
{
	static InventoryManager Inv { get { return InventoryManager.Instance; } }

	static Weapon Add(int id) { return Inv.AddWeapon(WeaponTable.GetData(id)); }

	// Reloads the saved state as TitleUI does.
	static void Reload()
	{
		Wealth.Instance.Load();
		ItemManager.Instance.LoadDatas();
		Inv.LoadWeapon();
		Inv.LoadMaterial();
		CollectManager.Instance.Load();
		SMUser.Instance.Load();
		QuickSlotManager.Instance.Load();
	}

	// Making a weapon pays its recipe and records the first make; a recipe that can't be paid pays nothing.
	[Fact]
	public void MakeWeaponPaysRecipeOrNothing()
	{
		var calls = IgaworksUnityAOS.IgaworksUnityPluginAOS.Calls;
		calls.Clear();
		Wealth.Instance.AddGold(2100);
		Inv.AddMaterial(1, 3);
		Inv.AddMaterial(2, 5);
		Inv.AddMaterial(3, 2);

		var iron = Inv.MakeWeapon(WeaponTable.GetData(2));
		Assert.Contains(iron, Inv.Weapons);
		Assert.Equal((1600, 0, 3), (Wealth.Instance.Gold, Inv.GetMaterialCount(1), Inv.GetMaterialCount(2)));
		Assert.True(AchievementManager.Instance.isMakeWeapon(2));

		Assert.Null(Inv.MakeWeapon(WeaponTable.GetData(3)));
		Assert.Equal((1600, 3, 2, 2), (Wealth.Instance.Gold, Inv.GetMaterialCount(2), Inv.GetMaterialCount(3), Inv.Weapons.Count));
		Assert.False(AchievementManager.Instance.isMakeWeapon(3));

		ItemManager.Instance.AddItem(1, 1);
		Assert.NotNull(Inv.MakeWeapon(WeaponTable.GetData(3)));
		Assert.Equal((100, 0, 0, 0), (Wealth.Instance.Gold, Inv.GetMaterialCount(2), Inv.GetMaterialCount(3), ItemManager.Instance.GetItemCount(1)));
		Assert.Equal(new[] { "Adbrix.firstTimeExperience first_make_iron_sword" }, calls);
	}

	// Sell pays the price, remove pays nothing, destroy re-equips the default weapon only for the equipped one.
	[Fact]
	public void SellRemoveAndDestroyWeapons()
	{
		var character = SMUser.Instance.EquipCharacter;
		var sold = Add(2);
		var removed = Add(3);
		var equipped = Add(4);
		var other = Add(2);
		Inv.SellWeapon(sold);
		Inv.RemoveWeapon(removed);
		Assert.Equal(100, Wealth.Instance.Gold);

		character.EquipWeapon(equipped, true);
		Inv.DestroyWeapon(other);
		Assert.Same(equipped, character.equipWeapon);
		Inv.DestroyWeapon(equipped);
		Assert.Same(Inv.GetDefaultWeapon(), character.equipWeapon);
		Assert.Equal(new[] { 1 }, Inv.Weapons.Select(w => w.Data.id));
	}

	// Materials add up and sell for their price, never more than held; the first one starts the make tutorial.
	[Fact]
	public void MaterialsAddAndSell()
	{
		Assert.False(TutorialManager.Instance.isMakeWeaponTutorial);
		Inv.AddMaterial(2, 3);
		Inv.AddMaterial(2, 2);
		Assert.True(TutorialManager.Instance.isMakeWeaponTutorial);

		var fang = Inv.Materials[2];
		Inv.SellMaterial(fang, 6);
		Assert.Equal((5, 0), (fang.Count, Wealth.Instance.Gold));
		Inv.SellMaterial(fang, 5);
		Assert.Equal((0, 100), (fang.Count, Wealth.Instance.Gold));
		Assert.Empty(Inv.ValidMaterialList);
	}

	// ResetWeaponKeys numbers weapons then materials from 1, sets the next key, and keeps the equip and quick slot.
	[Fact]
	public void ResetWeaponKeysRenumbers()
	{
		var gone = Add(2);
		var fang = Add(3);
		Inv.RemoveWeapon(gone);
		Inv.AddMaterial(1, 1);
		Inv.AddMaterial(2, 1);
		SMUser.Instance.EquipCharacter.EquipWeapon(fang, true);
		QuickSlotManager.Instance.Slots[0] = fang;

		Inv.ResetWeaponKeys();
		Assert.Equal(new[] { 1, 2, 3, 4 }, Inv.Weapons.Select(w => w.Key).Concat(Inv.MaterialList.Select(m => m.Value.Key)));
		Assert.Equal(5, SMUser.Instance.UniqueKey);

		Reload();
		var equipped = SMUser.Instance.EquipCharacter.equipWeapon;
		Assert.Equal((2, 3), (equipped.Key, equipped.Data.id));
		Assert.Same(equipped, QuickSlotManager.Instance.Slots[0]);
		Assert.Equal(5, SMUser.Instance.UniqueKey);
	}

	// Weapons (skills, enchant), materials, gold, cash and the equipped weapon survive save and load.
	[Fact]
	public void InventorySurvivesSaveAndLoad()
	{
		var iron = Add(2);
		Inv.AddMaterial(1, 2);
		Wealth.Instance.AddGold(100);
		Assert.Equal(WeaponEnchantResult.Succeed, iron.onEnchant(1f, 0));
		Inv.AddMaterial(3, 4);
		Wealth.Instance.AddGold(70);
		Wealth.Instance.AddCash(5);
		SMUser.Instance.EquipCharacter.EquipWeapon(iron, true);

		Reload();
		var loaded = Inv.GetWeapon(iron.Key);
		Assert.Equal((2, 1, iron.Attack), (loaded.Data.id, loaded.Enchant, loaded.Attack));
		Assert.Equal(iron.Skills.Select(s => (s.SkillData.id, s.Value, s.Chance)), loaded.Skills.Select(s => (s.SkillData.id, s.Value, s.Chance)));
		Assert.Equal(2, Inv.Weapons.Count);
		Assert.Equal((0, 4), (Inv.GetMaterialCount(1), Inv.GetMaterialCount(3)));
		Assert.Equal((70, 5), (Wealth.Instance.Gold, Wealth.Instance.Cash));
		Assert.Same(loaded, SMUser.Instance.EquipCharacter.equipWeapon);
	}

	// Items add up, count, sell never more than held, and survive save and load.
	[Fact]
	public void ItemsAddSellAndReload()
	{
		var items = ItemManager.Instance;
		items.AddItem(1, 3);
		items.AddItem(1, 2);
		items.AddItem(2, 1);
		items.SellItem(items.Items[1], 6);
		Assert.Equal((5, 0), (items.GetItemCount(1), Wealth.Instance.Gold));
		items.SellItem(items.Items[1], 2);
		Assert.Equal((3, 100), (items.GetItemCount(1), Wealth.Instance.Gold));

		items.LoadDatas();
		Assert.Equal((3, 1, 0), (items.GetItemCount(1), items.GetItemCount(2), items.GetItemCount(3)));
	}
}
