/*
 * Drives the weapon-enchant popup through its click handlers and checks enchant level, gold, cash,
 * materials and labels. Each test first stocks the inventory, then opens the popup from the
 * inventory layer or through OpenFor. Before each click, SeededRolls.Seed fixes the next
 * UnityEngine.Random.value on the chosen side of the success rate. Frames then run past the result
 * effect before anything is checked. Follow-up popups such as shop prompts, messages and help are
 * read from PopupUI.Top.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class EnchantTests : GameTest
{
	/// <summary>
	/// English is set after the base constructor has loaded the game, so the label texts can be
	/// compared with fixed English strings.
	/// </summary>
	public EnchantTests() { LangPack.langType = LangPack.LangType.english; }

	static InventoryManager Inv { get { return InventoryManager.Instance; } }

	/// <summary>
	/// The popup gets a null second argument and half a second of frames, the same wait the layer
	/// test uses after opening.
	/// </summary>
	static WeaponEnchantPopup OpenFor(Weapon weapon)
	{
		var popup = Open<WeaponEnchantPopup>(PopupType.WeaponEnchantPopup, new WeaponEnchantPopupData(weapon, null));
		Engine.Run(0.5f);
		return popup;
	}

	/// <summary>
	/// The weapon is built from a raw dictionary with long values and added straight to Weapons, so
	/// a test can start it at any enchant level; its key comes from SMUser.UseUniqueKey.
	/// </summary>
	static Weapon Owned(int id, int enchant)
	{
		var weapon = new Weapon(new Dictionary<string, object> { ["ID"] = (long)id, ["Key"] = (long)SMUser.Instance.UseUniqueKey, ["Enchant"] = (long)enchant, ["Attack"] = 10L });
		Inv.Weapons.Add(weapon);
		return weapon;
	}

	// The layer's enchant shows costs and rate; a paid success raises the level once the ready effect ends.
	[Fact]
	public void EnchantFromLayerRaisesLevel()
	{
		var iron = Inv.AddWeapon(WeaponTable.GetData(2));
		Inv.AddMaterial(1, 2);
		Wealth.Instance.AddGold(100);
		var layer = Object.Instantiate(Resources.Load<GameObject>("UI/InventoryWeaponLayer")).GetComponent<InventoryWeaponLayer>();
		var cell = layer.GetComponentInChildren<InventoryRowCell>().GetCell(1);
		// Clicking the row's cell and then the layer's enchant button is the path that must put
		// WeaponEnchantPopup on top.
		cell.SendMessage("OnClick");
		layer.onClickEnchant();
		var popup = Assert.IsType<WeaponEnchantPopup>(PopupUI.Top);
		Engine.Run(0.5f);

		var cost = Assert.Single(popup.m_gird.GetComponentsInChildren<MaterialCell>());
		Assert.Equal(("Iron Ore", "[0452e8]2[-][000000] / 2[-]"), (cost.m_nameLabel.text, cost.m_countLabel.text));
		Assert.Equal(("Success rate 90%", "100"), (popup.m_rateLabel.text, popup.m_priceLabel.text));

		// A first roll below 0.9 falls inside the 90% rate shown, so this click succeeds.
		SeededRolls.Seed(() => Random.value < 0.9f);
		popup.onClick();
		// Right after the click the label still shows level 0; the level, gold and material
		// changes are checked only after 1.1 s of frames.
		Assert.Equal("LV.[03f496]0[-]", popup.m_weaponInfoUI.m_levelLabel.text);
		Engine.Run(1.1f);
		Assert.Equal((1, 0, 0), (iron.Enchant, Wealth.Instance.Gold, Inv.GetMaterialCount(1)));
		Assert.Equal("LV.[03f496]1[-]", popup.m_weaponInfoUI.m_levelLabel.text);
		Assert.Equal(("Success rate 85.5%", "150"), (popup.m_rateLabel.text, popup.m_priceLabel.text));
		Assert.Equal(("LV.1", "LV.[03f496]1[-]"), (cell.m_levelLabel.text, layer.m_weaponInfoUI.m_levelLabel.text));
	}

	// The ticket needs cash, shows 100% and makes the enchant certain for its cash price.
	[Fact]
	public void TicketMakesSuccessCertainForCash()
	{
		var iron = Inv.AddWeapon(WeaponTable.GetData(2));
		Inv.AddMaterial(1, 2);
		Wealth.Instance.AddGold(100);
		var popup = OpenFor(iron);
		popup.onClickEnchantTicket();
		// With no cash, the ticket opens a shop prompt instead of checking the box, and cancelling
		// it leaves the popup as it was.
		Assert.IsType<ShopInducePopup>(PopupUI.Top).onClickCancel();

		Wealth.Instance.AddCash(10);
		popup.onClickEnchantTicket();
		Assert.Equal(("Success rate 100%", "checkbox_on"), (popup.m_rateLabel.text, popup.m_enchantTicketCheckBoxSprite.spriteName));
		// This roll would fail at 90%, so the success below can come only from the ticket, which
		// took all 10 cash.
		SeededRolls.Seed(() => Random.value >= 0.9f);
		popup.onClick();
		Engine.Run(1.1f);
		Assert.Equal((1, 0), (iron.Enchant, Wealth.Instance.Cash));
		Assert.Equal("checkbox_off", popup.m_enchantTicketCheckBoxSprite.spriteName);
	}

	// A failed roll keeps the level; from +10 it destroys the weapon and closes with a message, unless indestructible.
	[Fact]
	public void FailKeepsLevelDestroyRemovesWeapon()
	{
		var iron = Inv.AddWeapon(WeaponTable.GetData(2));
		Inv.AddMaterial(1, 2);
		Wealth.Instance.AddGold(100);
		var popup = OpenFor(iron);
		// A failing roll still spends the gold, yet the level stays 0 and the popup stays on top
		// with the fail animation.
		SeededRolls.Seed(() => Random.value >= 0.9f);
		popup.onClick();
		Engine.Run(1.1f);
		Assert.Equal((0, 0), (iron.Enchant, Wealth.Instance.Gold));
		Assert.True(popup.m_failSpine.gameObject.activeSelf);
		Assert.Same(popup, PopupUI.Top);
		popup.onClickCancel();

		var doomed = Owned(2, 10);
		Inv.AddMaterial(1, 4);
		Inv.AddMaterial(2, 1);
		ItemManager.Instance.AddItem(1, 1);
		Wealth.Instance.AddGold(600);
		popup = OpenFor(doomed);
		SeededRolls.Seed(() => Random.value >= 0.46f);
		popup.onClick();
		Engine.Run(1.1f);
		Assert.DoesNotContain(doomed, Inv.Weapons);
		// The check uses Unity's object truth test, so a destroyed popup reads false.
		Assert.False(popup);
		var message = Assert.IsType<CommonMessagePopup>(PopupUI.Top);
		Assert.Equal("DESTROYED", message.m_titleLabel.text);
		message.onClickOk();

		// Weapon 1 at +10 fails the same kind of roll but keeps both its level and its place in
		// Weapons, while its gold is still paid.
		var wooden = Owned(1, 10);
		Inv.AddMaterial(1, 4);
		ItemManager.Instance.AddItem(1, 1);
		Wealth.Instance.AddGold(300);
		popup = OpenFor(wooden);
		SeededRolls.Seed(() => Random.value >= 0.5f);
		popup.onClick();
		Engine.Run(1.1f);
		Assert.Equal((10, 0), (wooden.Enchant, Wealth.Instance.Gold));
		Assert.Contains(wooden, Inv.Weapons);
		Assert.Same(popup, PopupUI.Top);
	}

	// Lacking material or gold pays nothing and offers the shop on the matching tab; help opens its page.
	[Fact]
	public void LackOpensShopPromptAndHelpOpens()
	{
		var iron = Inv.AddWeapon(WeaponTable.GetData(2));
		var popup = OpenFor(iron);
		popup.onClick();
		var induce = Assert.IsType<ShopInducePopup>(PopupUI.Top);
		Assert.Equal(LangPack.Get("LackMaterial"), induce.m_descLabel.text);
		induce.onClickOk();
		var shop = Assert.IsType<ShopPopup>(PopupUI.Top);
		Assert.Equal("tab_on", shop.m_tabs.m_buttons[0].spriteName);
		shop.onClickCancel();
		Engine.Frame();

		// With the material now held but no gold, the prompt switches to the gold text and its OK
		// opens the second shop tab; nothing is spent either time.
		Inv.AddMaterial(1, 2);
		popup.onClick();
		induce = Assert.IsType<ShopInducePopup>(PopupUI.Top);
		Assert.Equal(LangPack.Get("LackGold"), induce.m_descLabel.text);
		induce.onClickOk();
		Assert.Equal("tab_on", Assert.IsType<ShopPopup>(PopupUI.Top).m_tabs.m_buttons[1].spriteName);
		Assert.Equal((0, 2, 0), (iron.Enchant, Inv.GetMaterialCount(1), Wealth.Instance.Gold));

		popup.onClickHelp();
		Assert.Equal(LangPack.Get("Help_2"), Assert.IsType<HelpPopup>(PopupUI.Top).m_descLabel.text);
	}
}
