using UnityEngine;

/// <summary>
/// The title scene's start: loads every table and every saved state, then fades to the Lobby.
/// </summary>
public class TitleUI : MonoBehaviour
{
	void Start()
	{
		LoadTables();
		LoadSaveData();

		SceneTransitionManager.Instance.Show(SceneTransitionManager.Scene.Lobby);
	}

	void LoadTables()
	{
		new SkillTable().loadDatas();
		new MaterialTable().loadDatas();
		new ItemTable().loadDatas();
		new PotionTable().loadDatas();
		new BoxTable().loadDatas();
		new RecipeTable().loadDatas();
		new WeaponTable().loadDatas();
		new WeaponEnchantTable().loadDatas();
		new AwakenTable().loadDatas();
		new RewardPoolTable().loadDatas();
		new CouponTable().loadDatas();
		new ShopTable().loadDatas();
		new UnitTable().loadDatas();
		new TowerTable().loadDatas();
		new TutorialTable().loadDatas();
	}

	// Weapons and the collection load before the user, who gets the default weapon when none is held.
	void LoadSaveData()
	{
		DH_Singleton<Wealth>.Instance.Load();
		DH_Singleton<ItemManager>.Instance.LoadDatas();
		DH_Singleton<InventoryManager>.Instance.LoadWeapon();
		DH_Singleton<InventoryManager>.Instance.LoadMaterial();
		DH_Singleton<CollectManager>.Instance.Load();
		DH_Singleton<AchievementManager>.Instance.Load();
		DH_Singleton<TutorialManager>.Instance.Load();
		DH_Singleton<PotionManager>.Instance.Load();
		DH_Singleton<SMUser>.Instance.Load();
		DH_Singleton<QuickSlotManager>.Instance.Load();
		DH_Singleton<RecordManager>.Instance.LoadTowerLevelRecord();
		DH_Singleton<AttendanceManager>.Instance.LoadData();
		DH_Singleton<RouletteManager>.Instance.LoadData();
	}
}
