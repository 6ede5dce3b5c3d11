/*
 * Load reads three encrypted PlayerPrefs entries in order: user counters, then boxes, then the
 * character, whose weapon is resolved through InventoryManager. Each entry is rewritten whole on
 * save. SaveUserData runs after any change to the key counter, tower tickets or connect time,
 * SaveBox runs when a box is added with save set, and SaveCharacterData runs through
 * SMCharacter.EquipWeapon. Pool rewards are turned into RewardResults and pass through the same
 * switch as single rewards. The shop popup reference is kept so the popup can be closed from
 * outside.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The player profile: the equipped character, the inventory key counter, boxes and tower
/// tickets, reward granting, and the open shop popup.
/// </summary>
public class SMUser : DH_Singleton<SMUser>
{
	// Off while a scene transition runs.
	public static bool TouchEnabled = true;

	private SMCharacter m_equipCharacter = null;
	/// <summary>
	/// Starts at 1 when nothing is saved, which keeps 0 free for SMCharacter's no-weapon key.
	/// </summary>
	private int m_uniqueKey = 1;
	private int m_towerTicket = 0;
	/// <summary>
	/// MinValue means no connect time has been recorded yet.
	/// </summary>
	private DateTime m_lastConnectTime = DateTime.MinValue;
	private List<Box> m_boxes = new List<Box>();
	private PopupUI m_shopPopup = null;

	// Assigned (not added to) by the HUD; called with the box's BoxData id.
	public Action<int> OnChangeBox;

	public SMCharacter EquipCharacter { get { return m_equipCharacter; } }

	public List<Box> Boxes { get { return m_boxes; } }

	public int TowerTicket { get { return m_towerTicket; } }

	public DateTime LastConnectTime { get { return m_lastConnectTime; } }

	// Hands out the next key and advances the counter.
	public int UseUniqueKey
	{
		get
		{
			// Post-increment: with the counter at 5, the caller gets 5 and 6 is saved, so the key
			// is not handed out again after a restart.
			int key = m_uniqueKey++;
			SaveUserData();
			return key;
		}
	}

	public int UniqueKey
	{
		get { return m_uniqueKey; }
		set
		{
			m_uniqueKey = value;
			SaveUserData();
		}
	}

	#region LOAD & SAVE

	/// <summary>
	/// Runs after the tables, InventoryManager.LoadWeapon and CollectManager.Load: a user without
	/// weapons gets the default weapon, which takes a key and enters the collection.
	/// </summary>
	public void Load()
	{
		LoadUserData();
		LoadBox();
		LoadCharacterData();
	}

	void LoadUserData()
	{
		// Defaults are set first, so an empty or unparseable entry yields a fresh profile instead
		// of values left over from an earlier Load.
		m_uniqueKey = 1;
		m_towerTicket = 0;
		m_lastConnectTime = DateTime.MinValue;

		string json = PlayerPrefs.GetString(Config.SAVE_USER_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;
			if(data != null)
			{
				// MiniJSON returns whole numbers as long, hence the double cast.
				m_uniqueKey = (int)(long)data["UniqueKey"];
				m_towerTicket = (int)(long)data["TowerTicket"];
				// Round-trip parse matching the "o" format written by SaveUserData; if parsing
				// fails, TryParse leaves the time at MinValue.
				DateTime.TryParse((string)data["LastConnectTime"], null, System.Globalization.DateTimeStyles.RoundtripKind, out m_lastConnectTime);
			}
		}
	}

	void SaveUserData()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("UniqueKey", m_uniqueKey);
		data.Add("TowerTicket", m_towerTicket);
		data.Add("LastConnectTime", m_lastConnectTime.ToString("o"));

		string json = Json.Serialize(data);
		PlayerPrefs.SetString(Config.SAVE_USER_KEY, Util.Encrypt(json));
	}

	void LoadCharacterData()
	{
		m_equipCharacter = null;

		string json = PlayerPrefs.GetString(Config.SAVE_CHARACTER_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;
			if(data != null)
			{
				m_equipCharacter = new SMCharacter(data);
			}
		}

		// With no save or unparseable JSON, the character starts in the default awakening form
		// with no weapon.
		if(m_equipCharacter == null)
		{
			m_equipCharacter = new SMCharacter(AwakenTable.GetData(SMCharacter.DEFAULT_AWAKEN_ID));
		}

		// Weapon fallback order is the inventory's default weapon, then the first held weapon,
		// then a newly added weapon of the default id; the choice is saved at once.
		if(!m_equipCharacter.equipWeapon)
		{
			InventoryManager inventory = DH_Singleton<InventoryManager>.Instance;
			Weapon weapon = inventory.GetDefaultWeapon();
			if(!weapon && 0 < inventory.Weapons.Count)
			{
				weapon = inventory.Weapons[0];
			}
			if(!weapon)
			{
				weapon = inventory.AddWeapon(WeaponTable.GetData(InventoryManager.DEFAULT_WEAPON_ID));
			}
			m_equipCharacter.EquipWeapon(weapon, true);
		}
	}

	public void SaveCharacterData()
	{
		// Nothing is written before Load has created a character.
		if(m_equipCharacter)
		{
			string json = Json.Serialize(m_equipCharacter.GetSaveData());
			PlayerPrefs.SetString(Config.SAVE_CHARACTER_KEY, Util.Encrypt(json));
		}
	}

	void LoadBox()
	{
		// Cleared first, so a second Load does not duplicate boxes.
		m_boxes.Clear();

		string json = PlayerPrefs.GetString(Config.SAVE_BOX_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			List<object> list = Json.Deserialize(json) as List<object>;
			if(list != null)
			{
				// Entries mirror SaveBox, with the reward type stored by name; an unknown name
				// parses to Util.Parse's fallback.
				foreach(Dictionary<string, object> data in list)
				{
					m_boxes.Add(new Box(BoxTable.GetData((int)(long)data["ID"]),
						(int)(long)data["RewardID"],
						(BoxRewardType)Util.Parse<BoxRewardType>((string)data["RewardType"])));
				}
			}
		}
	}

	void SaveBox()
	{
		List<Dictionary<string, object>> datas = new List<Dictionary<string, object>>();
		for(int nIndex = 0; nIndex < m_boxes.Count; ++nIndex)
		{
			Dictionary<string, object> data = new Dictionary<string, object>();
			// A box with no table row is stored with id 0.
			data.Add("ID", m_boxes[nIndex].Data ? m_boxes[nIndex].Data.id : 0);
			data.Add("RewardID", m_boxes[nIndex].RewardID);
			data.Add("RewardType", m_boxes[nIndex].RewardType.ToString());
			datas.Add(data);
		}

		string json = Json.Serialize(datas);
		PlayerPrefs.SetString(Config.SAVE_BOX_KEY, Util.Encrypt(json));
	}

	public void SaveLastConnectTime()
	{
		// Local time; the "o" format keeps its offset, so loading restores the same instant.
		m_lastConnectTime = DateTime.Now;
		SaveUserData();
	}

	#endregion

	#region REWARD

	public void GainReward(RewardResult reward)
	{
		int value = (int)reward.Value;

		switch(reward.rewardType)
		{
			case RewardType.Gold:
				Wealth.Instance.AddGold(value);
				break;
			case RewardType.Diamond:
				Wealth.Instance.AddCash(value);
				break;
			case RewardType.Item:
				DH_Singleton<ItemManager>.Instance.AddItem(reward.ID, value);
				break;
			case RewardType.Material:
				DH_Singleton<InventoryManager>.Instance.AddMaterial(reward.ID, value);
				break;
			case RewardType.Potion:
				DH_Singleton<PotionManager>.Instance.AddPotion(reward.ID, value);
				break;
			case RewardType.Box:
				// One box per unit of value, at least one.
				for(int nIndex = 0; nIndex < Mathf.Max(1, value); ++nIndex)
				{
					// Each box is saved and announced on its own, so OnChangeBox fires once per
					// box.
					AddBox(new Box(BoxTable.GetData(reward.ID), reward.SubID, reward.boxRewardType), true);
				}
				break;
			case RewardType.TowerTicket:
				m_towerTicket += value;
				SaveUserData();
				break;
			default:
				break;
		}
	}

	/// <summary>
	/// All grants every entry of the pool; Random grants the one entry its rates pick, walking the
	/// cumulative rates as RoulettePopup does (nothing when no rate is hit).
	/// </summary>
	public void GainReward(RewardPoolData pool)
	{
		if(!pool || pool.RewardTypes == null)
		{
			return;
		}

		if(pool.RewardOperationType == RewardOperationType.Random)
		{
			// Example: rates 0.5, 0.3, 0.2 and rand 0.6. The 0.5 check fails and rand drops to
			// 0.1, then 0.3 > 0.1, so entry 1 is granted.
			float rand = UnityEngine.Random.value;
			for(int nIndex = 0; nIndex < pool.RewardRates.Length; ++nIndex)
			{
				if(pool.RewardRates[nIndex] > rand)
				{
					GainReward(getPoolReward(pool, nIndex));
					break;
				}
				rand -= pool.RewardRates[nIndex];
			}
		}
		else
		{
			// All walks RewardTypes, so RewardIds and RewardValues must be at least as long.
			for(int nIndex = 0; nIndex < pool.RewardTypes.Length; ++nIndex)
			{
				GainReward(getPoolReward(pool, nIndex));
			}
		}
	}

	RewardResult getPoolReward(RewardPoolData pool, int index)
	{
		// Pool entries carry no SubID and no box reward type, so a box granted from a pool gets 0
		// and None.
		return new RewardResult(pool.RewardTypes[index],
			pool.RewardIds[index],
			0,
			pool.RewardValues[index],
			BoxRewardType.None);
	}

	public void AddBox(Box box, bool save)
	{
		m_boxes.Add(box);

		if(save)
		{
			SaveBox();
		}

		// Fired after the save, with id 0 for a box that has no table row.
		if(OnChangeBox != null)
		{
			OnChangeBox(box.Data ? box.Data.id : 0);
		}
	}

	#endregion

	#region SHOP

	public PopupUI ShowShopPopup(ShopPopupData popupData)
	{
		// Only the latest popup is remembered; opening another replaces the reference.
		m_shopPopup = PopupUI.ShowPopup(PopupType.ShopPopup, popupData);
		return m_shopPopup;
	}

	// Also called from the shop's own onDestoryCallback, when it is already closing.
	public void DestoryShopPopup()
	{
		// The field is cleared before HideUI, so a call made again from the closing popup finds
		// null and stops there.
		PopupUI popup = m_shopPopup;
		m_shopPopup = null;

		if(popup)
		{
			popup.HideUI();
		}
	}

	#endregion
}
