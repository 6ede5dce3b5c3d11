/*
 * Keeps the player's owned weapons as a list and owned materials as a dictionary keyed by material
 * id. Each collection is stored in PlayerPrefs as an encrypted JSON array of per-object save data.
 * Each add, sell or remove writes its collection straight back to storage. Crafting runs through
 * MakeWeapon: CheckMaterialWithRecipe first checks the gold, material and item costs, then charges
 * them, and only then does AddWeapon create the weapon. LoadWeapon and LoadMaterial begin by
 * clearing their collections, so calling either one again throws away any in-memory changes that
 * were never saved.
 */
using UnityEngine;
using System;
using System.Text;
using System.Collections.Generic;
using MiniJSON;
using Lorneren;
using IgaworksUnityAOS;

public class InventoryManager : DH_Singleton<InventoryManager>
{
	/// <summary>
	/// GetDefaultWeapon searches the owned weapons for one whose Data.id equals this value.
	/// </summary>
	public static int DEFAULT_WEAPON_ID = 1;

	/// <summary>
	/// Keyed by each material's Data.id. An entry stays here with a count of zero after it is sold
	/// or spent; only RemoveMaterial deletes it.
	/// </summary>
	private Dictionary<int, SMMaterial> m_materials = new Dictionary<int, SMMaterial>();
	
	private List<Weapon> m_weapons = new List<Weapon>();
	/// <summary>
	/// Holds the largest WeaponData.id ever added. AddWeapon writes it to its own PlayerPrefs key,
	/// and SaveWeapon does not store it.
	/// </summary>
	private int m_highWeaponID = 1;
	
	public Dictionary<int, SMMaterial> Materials { get { return m_materials; } }

	/// <summary>
	/// Copies the dictionary's pairs into a new list on every read, so a loop that indexes this
	/// property builds the list again on each pass.
	/// </summary>
	public List<KeyValuePair<int, SMMaterial>> MaterialList { get { return new List<KeyValuePair<int, SMMaterial>>(Materials); } }
	/// <summary>
	/// Returns only materials whose count is above zero, in dictionary enumeration order.
	/// </summary>
	public List<SMMaterial> ValidMaterialList
	{
		get
		{
			List<SMMaterial> retList = new List<SMMaterial>();
			
			foreach(KeyValuePair<int, SMMaterial> pair in DH_Singleton<InventoryManager>.Instance.MaterialList)
			{
				if(0 < pair.Value.Count) retList.Add(pair.Value);
			}
			
			return retList;
		}
	}
	
	public List<Weapon> Weapons { get { return m_weapons; } }
	
	public int HighWeaponID { get { return m_highWeaponID; } }
	
	
	public void LoadWeapon()
	{
		Weapons.Clear();
		
		// When the key was never saved, this returns an empty string and the list stays empty.
		string json = PlayerPrefs.GetString(Config.SAVE_WEAPON_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);
			
			// Each element of the array must be a JSON object, which the Weapon constructor reads.
			List<object> list = Json.Deserialize(json) as List<object>;
			foreach(Dictionary<string, object> data in list)
			{
				Weapon weapon = new Weapon(data);
				Weapons.Add(weapon);
			}
		}

		// Falls back to 1 when no high id has been saved yet.
		m_highWeaponID = PlayerPrefs.GetInt(Config.SAVE_HIGH_WEAPON_ID_KEY, 1);
	}
	
	public void SaveWeapon()
	{
		List<Dictionary<string, object>> datas = new List<Dictionary<string, object>>();
		for(int nIndex = 0; nIndex < Weapons.Count; ++nIndex)
		{
			datas.Add(Weapons[nIndex].GetSaveData());
		}
		
		string json = Json.Serialize(datas);
		PlayerPrefs.SetString(Config.SAVE_WEAPON_KEY, Util.Encrypt(json));
	}
	
	/// <summary>
	/// Returns null when data tests false. Otherwise it appends the weapon, raises the high id if
	/// needed, notifies CollectManager, and saves the list.
	/// </summary>
	public Weapon AddWeapon(WeaponData data)
	{
		if(data)
		{
			var newWeapon = new Weapon(data, SMUser.Instance.UseUniqueKey);
			Weapons.Add(newWeapon);
			
			// Example: with a high id of 5, adding id 8 stores 8, while adding id 3 keeps 5.
			if(m_highWeaponID < data.id)
			{
				m_highWeaponID = data.id;
				PlayerPrefs.SetInt(Config.SAVE_HIGH_WEAPON_ID_KEY, m_highWeaponID);
			}
			
			DH_Singleton<CollectManager>.Instance.CheckWeapon(newWeapon);
			
			SaveWeapon();
			
			return newWeapon;
		}

		return null;
	}
	
	public void SellWeapon(Weapon weapon)
	{
		if(weapon)
		{
			// The gold is credited before the weapon is removed. The list only shrinks if it
			// actually contains this weapon.
			Wealth.Instance.AddGold(weapon.Data.Price);
			if(Weapons.Contains(weapon))
			{
				Weapons.Remove(weapon);
			}
		}
		
		SaveWeapon();
	}
	
	public void RemoveWeapon(Weapon weapon)
	{
		if(weapon)
		{
			if(Weapons.Contains(weapon))
			{
				Weapons.Remove(weapon);
			}
		}
	
		weapon = null;
		SaveWeapon();
	}

	public void DestroyWeapon(Weapon weapon)
	{
		// 착용중인 무기면 기본무기로 무장함.
		SMCharacter equipCharacter = SMUser.Instance.EquipCharacter;
		// Swaps the default weapon onto the character before RemoveWeapon drops this one from the
		// list.
		if(equipCharacter && weapon && equipCharacter.equipWeapon == weapon)
		{
			equipCharacter.EquipWeapon(GetDefaultWeapon(), true);
		}

		RemoveWeapon(weapon);
	}

	public Weapon MakeWeapon(WeaponData data)
	{
		// 재료 소진 
		RecipeData recipeData = RecipeTable.GetData(data.RecipeID);
		// When the check fails nothing is charged, and the method returns null.
		if(CheckMaterialWithRecipe(recipeData))
		{
			//업적 : 최초제작여부
			if(!DH_Singleton<AchievementManager>.Instance.isMakeWeapon(data.id))
			{
				DH_Singleton<AchievementManager>.Instance.MakeWeaponRecord(data.id);
				DH_Singleton<AchievementManager>.Instance.AddAchievementValue( AchievementType.MakeWeapon, 1, 0);

				// 1회 제작 아이그넷 로그 찍기.
				if( 1 < data.IgaworkFirstMake.Length )
				{
					if(Application.platform == RuntimePlatform.IPhonePlayer)
					{
						AdBrixPluginIOS.FirstTimeExperience(data.IgaworkFirstMake);
					}
					else
					{
						IgaworksUnityPluginAOS.Adbrix.firstTimeExperience(data.IgaworkFirstMake);
					}
				}
			}
			
			// 무기 생성
			return AddWeapon(data);
		}
		
		return null;
	}
	
	public Weapon GetWeapon(int key)
	{
		// Linear search that returns the first weapon with a matching Key, or null if none
		// matches.
		for(int nIndex = 0; nIndex < Weapons.Count; ++nIndex)
		{
			if(Weapons[nIndex].Key == key)
			{
				return Weapons[nIndex];
			}
		}
		return null;
	}

	public Weapon GetDefaultWeapon()
	{
		for(int nIndex = 0; nIndex < Weapons.Count; ++nIndex)
		{
			if(Weapons[nIndex].Data.id == DEFAULT_WEAPON_ID)
			{
				return Weapons[nIndex];
			}
		}
		
		return null;
	}

	/// <summary>
	/// Works in two phases. First it checks gold, materials and items, and returns false at the
	/// first shortfall without spending anything. It charges the costs only after every check has
	/// passed. MaterialValues and ItemValues line up by index with their ID arrays.
	/// </summary>
	public bool CheckMaterialWithRecipe(RecipeData recipeData, bool payment = true)
	{
		// 골드 체크
		if(recipeData.PriceGold > Wealth.Instance.Gold)
		{
			return false;
		}
		
		// 재료 체크
		if(recipeData.MaterialIDs != null)
		{
			for(int nIndex = 0; nIndex < recipeData.MaterialIDs.Length; ++nIndex)
			{
				// Example: MaterialIDs {7}, MaterialValues {3} and only 2 owned gives 3 > 2, so
				// the method returns false.
				if(recipeData.MaterialValues[nIndex] > GetMaterialCount(recipeData.MaterialIDs[nIndex]))
				{
					return false;
				}
			}
		}
		
		// 아이템 체크
		if(recipeData.ItemIDs != null)
		{
			for(int nIndex = 0; nIndex < recipeData.ItemIDs.Length; ++nIndex)
			{
				if(recipeData.ItemValues[nIndex] > DH_Singleton<ItemManager>.Instance.GetItemCount(recipeData.ItemIDs[nIndex]))
				{
					return false;
				}
			}
		}
		
		// With payment false the method is only an affordability check.
		if(!payment) return true;
		
		// 골드 소모
		Wealth.Instance.UseGold(recipeData.PriceGold);
		
		// 재료 삭감
		if(recipeData.MaterialIDs != null)
		{
			for(int nIndex = 0; nIndex < recipeData.MaterialIDs.Length; ++nIndex)
			{
				// Subtracts by passing a negative count. AddMaterial saves the materials on each
				// call.
				AddMaterial(recipeData.MaterialIDs[nIndex], -recipeData.MaterialValues[nIndex]);
			}
		}
		
		// 아이템 삭감
		if(recipeData.ItemIDs != null)
		{
			for(int nIndex = 0; nIndex < recipeData.ItemIDs.Length; ++nIndex)
			{
				// ItemManager.AddItem likewise saves the items on each call.
				DH_Singleton<ItemManager>.Instance.AddItem(recipeData.ItemIDs[nIndex], -recipeData.ItemValues[nIndex]);
			}
		}
		
		return true;
	}
	
	/// <summary>
	/// Numbers keys from 1: weapons first, then materials, then the next value goes to
	/// SMUser.UniqueKey. Example: 3 weapons and 2 materials get keys 1-3 and 4-5, and UniqueKey
	/// becomes 6.
	/// </summary>
	public void ResetWeaponKeys()
	{
		int uniqueKey = 0;
		
		for(int nIndex = 0; nIndex < Weapons.Count; ++nIndex)
		{
			Weapons[nIndex].SetKey(++uniqueKey);
		}
		
		for(int nIndex = 0; nIndex < MaterialList.Count; ++nIndex)
		{
			MaterialList[nIndex].Value.SetKey(++uniqueKey);
		}
		
		SMUser.Instance.UniqueKey = ++uniqueKey;
		
		SaveWeapon();
		SaveMaterial();
		
		// 착용정보 최신화.
		SMUser.Instance.SaveCharacterData();
		DH_Singleton<QuickSlotManager>.Instance.SaveQuickSlot();
	}

	public void LoadMaterial()
	{
		m_materials.Clear();
		
		string json = PlayerPrefs.GetString(Config.SAVE_MATERIAL_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);
			
			List<object> list = Json.Deserialize(json) as List<object>;
			// Dictionary.Add throws if two saved entries share the same Data.id.
			foreach(Dictionary<string, object> data in list)
			{
				SMMaterial material = new SMMaterial(data);
				m_materials.Add(material.Data.id, material);
			}
		}
	}
	
	public void SaveMaterial()
	{
		// The BadgeManager update runs on every material save.
		UI_Singleton<BadgeManager>.Instance.UpdateAwaken();
		
		List<Dictionary<string, object>> datas = new List<Dictionary<string, object>>();
		foreach(KeyValuePair<int, SMMaterial> pair in m_materials)
		{
			datas.Add(pair.Value.GetSaveData());
		}
		
		string json = Json.Serialize(datas);
		PlayerPrefs.SetString(Config.SAVE_MATERIAL_KEY, Util.Encrypt(json));
	}

	/// <summary>
	/// For a known id, adds value to the existing entry; value may be negative. Otherwise creates
	/// an entry from MaterialTable with value as its starting count.
	/// </summary>
	public void AddMaterial(int id, int value)
	{
		if(Materials.ContainsKey(id))
		{
			Materials[id].Add(value);
		}
		else
		{
			Materials.Add(id, new SMMaterial(MaterialTable.GetData(id), value, SMUser.Instance.UseUniqueKey));
		}
		
		// 재료 획득 튜토리얼
		DH_Singleton<TutorialManager>.Instance.CheckMakeWeaponTutorial();
		
		SaveMaterial();
	}
	
	public int GetMaterialCount(int	id)
	{
		if(Materials.ContainsKey(id))
		{
			return Materials[id].Count;
		}
		
		return 0;
	}

	public void SellMaterial(SMMaterial material, int value)
	{
		// Does nothing unless the count covers value. Example: Price 10 and value 3 credits 30
		// gold and lowers the count by 3.
		if(material && material.Count >= value)
		{
			Wealth.Instance.AddGold(material.Data.Price * value);
			
			material.Add(-value);
			
			SaveMaterial();
		}
	}

	/// <summary>
	/// Deletes the whole entry, and still saves when the id was not present.
	/// </summary>
	public void RemoveMaterial(SMMaterial material)
	{
		if(Materials.ContainsKey(material.Data.id))
		{
			Materials.Remove(material.Data.id);
		}

		SaveMaterial();
	}
}
