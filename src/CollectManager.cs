using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The weapon collection: the best weapon made of each weapon id, and the buffs it grants
/// (each collected weapon's collection buff, plus its max-enchant buff once one reached max).
/// </summary>
public class CollectManager : DH_Singleton<CollectManager>
{
	private Dictionary<int, Weapon> m_data = new Dictionary<int, Weapon>();
	private Dictionary<SkillType, Skill> m_skills = new Dictionary<SkillType, Skill>();

	public Dictionary<int, Weapon> Data { get { return m_data; } }

	// One skill per SkillType, its Value the sum of every buff of that type.
	public Dictionary<SkillType, Skill> Skills { get { return m_skills; } }

	/// <summary>
	/// Records a weapon id seen for the first time, or a better enchant of one already recorded
	/// (the recorded weapon itself after it was enchanted counts too).
	/// </summary>
	public void CheckWeapon(Weapon weapon)
	{
		if(!weapon || !weapon.WeaponData)
		{
			return;
		}

		int id = weapon.WeaponData.id;
		bool isNew = !m_data.ContainsKey(id);
		if(isNew || m_data[id] == weapon || m_data[id].Enchant < weapon.Enchant)
		{
			m_data[id] = weapon;

			RefreshSkills();
			Save();

			if(isNew)
			{
				UI_Singleton<BadgeManager>.Instance.UpdateCollect(true);
			}
		}
	}

	void RefreshSkills()
	{
		m_skills.Clear();

		foreach(KeyValuePair<int, Weapon> pair in m_data)
		{
			WeaponData weaponData = pair.Value.WeaponData;
			addSkill(weaponData.CollectSkillID, weaponData.CollectSkillValue);

			if(pair.Value.isMaxEnchant)
			{
				addSkill(weaponData.MaxEnchantSkillID, weaponData.MaxEnchantSkillValue);
			}
		}
	}

	void addSkill(int skillId, float value)
	{
		SkillData skillData = SkillTable.GetData(skillId);
		if(!skillData)
		{
			return;
		}

		if(m_skills.ContainsKey(skillData.skillType))
		{
			m_skills[skillData.skillType].Value += value;
		}
		else
		{
			m_skills.Add(skillData.skillType, new Skill(skillData, value, 0f));
		}
	}

	public void Load()
	{
		m_data.Clear();

		string json = PlayerPrefs.GetString(Config.SAVE_COLLECT_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			List<object> list = Json.Deserialize(json) as List<object>;
			if(list != null)
			{
				foreach(Dictionary<string, object> data in list)
				{
					Weapon weapon = new Weapon(data);
					if(weapon.WeaponData)
					{
						m_data[weapon.WeaponData.id] = weapon;
					}
				}
			}
		}

		RefreshSkills();
	}

	public void Save()
	{
		List<Dictionary<string, object>> datas = new List<Dictionary<string, object>>();
		foreach(KeyValuePair<int, Weapon> pair in m_data)
		{
			datas.Add(pair.Value.GetSaveData());
		}

		string json = Json.Serialize(datas);
		PlayerPrefs.SetString(Config.SAVE_COLLECT_KEY, Util.Encrypt(json));
	}
}
