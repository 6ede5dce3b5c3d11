/*
 * Keeps achievement progress as counters keyed by type and sub id, plus the list of weapon ids
 * crafted at least once, and stores both as one encrypted JSON string under
 * Config.SAVE_ACHIEVEMENT_KEY. Every change goes straight to Save, which writes the whole
 * in-memory state. Load replaces both lists from PlayerPrefs. Load therefore has to run before any
 * change; otherwise the first Save overwrites the stored progress with only what was added since
 * start.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Achievement counters (by type and sub id), and the record of weapon ids crafted at least once.
/// </summary>
public class AchievementManager : DH_Singleton<AchievementManager>
{
	/// <summary>
	/// One running total per (type, sub) pair. The pair stays unique in m_counters because
	/// AddAchievementValue reuses a match before it creates a new counter.
	/// </summary>
	class Counter
	{
		public AchievementType type;
		public int sub;
		public int value;
	}

	private List<Counter> m_counters = new List<Counter>();
	/// <summary>
	/// Holds no duplicates, because MakeWeaponRecord adds only unseen ids; Save writes the list in
	/// insertion order.
	/// </summary>
	private List<int> m_makeWeapons = new List<int>();

	// True while some counter has progress; nothing here claims a reward yet.
	public bool IsRewardAchievement()
	{
		return m_counters.Exists(c => 0 < c.value);
	}

	public bool isMakeWeapon(int weaponId)
	{
		return m_makeWeapons.Contains(weaponId);
	}

	public void MakeWeaponRecord(int weaponId)
	{
		// Saves only on a first record, so repeat crafts of the same id don't rewrite PlayerPrefs.
		if(!m_makeWeapons.Contains(weaponId))
		{
			m_makeWeapons.Add(weaponId);
			Save();
		}
	}

	public void AddAchievementValue(AchievementType type, int value, int sub)
	{
		// Adding 1 to (MakeWeapon, 5) twice: the first call finds nothing, creates the counter at
		// 0 and makes it 1; the second call finds it and makes it 2.
		Counter counter = m_counters.Find(c => c.type == type && c.sub == sub);
		if(counter == null)
		{
			counter = new Counter();
			counter.type = type;
			counter.sub = sub;
			m_counters.Add(counter);
		}
		// The value is added as given, so a negative value lowers the total.
		counter.value += value;

		Save();
	}

	public void Load()
	{
		// Clearing first makes Load a full replace; with no saved string both lists stay empty.
		m_counters.Clear();
		m_makeWeapons.Clear();

		string json = PlayerPrefs.GetString(Config.SAVE_ACHIEVEMENT_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			// A string that doesn't parse to a JSON object leaves both lists empty.
			Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;
			if(data != null)
			{
				foreach(Dictionary<string, object> counterData in (List<object>)data["Counters"])
				{
					Counter counter = new Counter();
					// Type comes back from its member name, as Save writes it with ToString.
					counter.type = (AchievementType)Util.Parse<AchievementType>((string)counterData["Type"]);
					// MiniJSON reads whole numbers as long, hence the double cast.
					counter.sub = (int)(long)counterData["Sub"];
					counter.value = (int)(long)counterData["Value"];
					m_counters.Add(counter);
				}

				foreach(object weaponId in (List<object>)data["MakeWeapons"])
				{
					m_makeWeapons.Add((int)(long)weaponId);
				}
			}
		}
	}

	public void Save()
	{
		List<object> counters = new List<object>();
		for(int nIndex = 0; nIndex < m_counters.Count; ++nIndex)
		{
			Dictionary<string, object> counterData = new Dictionary<string, object>();
			// Saving by name ties the stored data to member names, not to numeric values.
			counterData.Add("Type", m_counters[nIndex].type.ToString());
			counterData.Add("Sub", m_counters[nIndex].sub);
			counterData.Add("Value", m_counters[nIndex].value);
			counters.Add(counterData);
		}

		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("Counters", counters);
		data.Add("MakeWeapons", m_makeWeapons);

		string json = Json.Serialize(data);
		PlayerPrefs.SetString(Config.SAVE_ACHIEVEMENT_KEY, Util.Encrypt(json));
	}
}
