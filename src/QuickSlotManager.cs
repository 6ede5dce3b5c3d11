using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Weapons set on the quick slots, saved by their inventory keys; SaveQuickSlot runs again after
/// the keys are renumbered.
/// </summary>
public class QuickSlotManager : DH_Singleton<QuickSlotManager>
{
	public const int QUICK_SLOT_COUNT = 4;

	private Weapon[] m_slots = new Weapon[QUICK_SLOT_COUNT];

	// An empty slot is null.
	public Weapon[] Slots { get { return m_slots; } }

	// Runs after InventoryManager.LoadWeapon; a key whose weapon is gone leaves its slot empty.
	public void Load()
	{
		m_slots = new Weapon[QUICK_SLOT_COUNT];

		string json = PlayerPrefs.GetString(Config.SAVE_QUICK_SLOT_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			List<object> list = Json.Deserialize(json) as List<object>;
			if(list != null)
			{
				for(int nIndex = 0; nIndex < list.Count && nIndex < QUICK_SLOT_COUNT; ++nIndex)
				{
					int key = (int)(long)list[nIndex];
					m_slots[nIndex] = 0 < key ? DH_Singleton<InventoryManager>.Instance.GetWeapon(key) : null;
				}
			}
		}
	}

	public void SaveQuickSlot()
	{
		List<int> keys = new List<int>();
		for(int nIndex = 0; nIndex < m_slots.Length; ++nIndex)
		{
			keys.Add(m_slots[nIndex] ? m_slots[nIndex].Key : 0);
		}

		string json = Json.Serialize(keys);
		PlayerPrefs.SetString(Config.SAVE_QUICK_SLOT_KEY, Util.Encrypt(json));
	}
}
