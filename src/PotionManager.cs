/*
 * Keeps the player's potion stacks keyed by potion id, adds to them, finds one for a stat and
 * stores them in PlayerPrefs. AddPotion saves after each change, while Load clears the stacks and
 * rebuilds them from the stored text. For that reason Load has to run before any AddPotion, or
 * that change is lost from memory. PotionTable must already be loaded, since both paths look up
 * rows there.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The player's potions by potion id, saved as an encrypted JSON array.
/// </summary>
public class PotionManager : DH_Singleton<PotionManager>
{
	private Dictionary<int, Potion> m_potions = new Dictionary<int, Potion>();

	public void AddPotion(int id, int value)
	{
		if(m_potions.ContainsKey(id))
		{
			m_potions[id].Add(value);
		}
		else
		{
			// A new stack is made only for ids that PotionTable knows; an unknown id logs a
			// warning and returns without saving.
			PotionData data = PotionTable.GetData(id);
			if(!data)
			{
				Debug.LogWarning(string.Format("PotionManager: no potion {0}", id));
				return;
			}
			m_potions.Add(id, new Potion(data, value));
		}

		Save();
	}

	/// <summary>
	/// The potion that buffs this stat, preferring one in use; null when none does.
	/// </summary>
	public Potion GetPotionWithSkillType(SkillType type)
	{
		Potion found = null;
		foreach(KeyValuePair<int, Potion> pair in m_potions)
		{
			if(pair.Value.Data && pair.Value.Data.skillType == type)
			{
				// A potion in use is returned at once; otherwise the first match in dictionary
				// order is kept as the fallback.
				if(pair.Value.isUse)
				{
					return pair.Value;
				}
				if(found == null)
				{
					found = pair.Value;
				}
			}
		}
		return found;
	}

	public void Load()
	{
		m_potions.Clear();

		string json = PlayerPrefs.GetString(Config.SAVE_POTION_KEY, string.Empty);
		if(0 < json.Length)
		{
			// The stored text is decrypted before parsing, the reverse of what Save does.
			json = Util.Decrypt(json);

			List<object> list = Json.Deserialize(json) as List<object>;
			if(list != null)
			{
				foreach(Dictionary<string, object> data in list)
				{
					Potion potion = new Potion(data);
					// Entries whose id no longer has a PotionTable row are dropped.
					if(potion.Data)
					{
						// Keyed by row id, so if two saved entries share an id the later one wins.
						m_potions[potion.Data.id] = potion;
					}
				}
			}
		}
	}

	public void Save()
	{
		List<Dictionary<string, object>> datas = new List<Dictionary<string, object>>();
		foreach(KeyValuePair<int, Potion> pair in m_potions)
		{
			datas.Add(pair.Value.GetSaveData());
		}

		// A JSON array of dictionaries with the ID, Count and Use keys that Potion's dictionary
		// constructor reads back.
		string json = Json.Serialize(datas);
		PlayerPrefs.SetString(Config.SAVE_POTION_KEY, Util.Encrypt(json));
	}
}
