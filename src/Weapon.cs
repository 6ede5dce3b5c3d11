using UnityEngine;
using System.Collections.Generic;
using Lorneren;

/// <summary>
/// An owned weapon: its rolled base attack, its enchant level and the skills it came with.
/// </summary>
public class Weapon : InventoryObject
{
	// A failed attempt on a weapon already at this level or above destroys it.
	public const int DESTROY_ENCHANT_LEVEL = 10;

	private List<Skill> m_skills = new List<Skill>();

	public Weapon(WeaponData data, int key)
	{
		m_data = data;
		Count = 1;
		Key = key;
		Enchant = 0;
		Attack = Random.Range(data.MinAttack, data.MaxAttack + 1);

		for(int nIndex = 0; nIndex < data.SkillIDs.Length; ++nIndex)
		{
			SkillData skillData = SkillTable.GetData(data.SkillIDs[nIndex]);
			if(skillData)
			{
				float value = nIndex < data.SkillValues.Length ? data.SkillValues[nIndex] : 0f;
				float chance = nIndex < data.SkillChances.Length ? data.SkillChances[nIndex] : 0f;
				m_skills.Add(new Skill(skillData, value, chance));
			}
		}
	}

	/// <summary>
	/// Reads what GetSaveData writes after a MiniJSON round trip (integers arrive as long).
	/// </summary>
	public Weapon(Dictionary<string, object> dict)
	{
		m_data = WeaponTable.GetData((int)(long)dict["ID"]);
		Count = 1;
		Key = (int)(long)dict["Key"];
		Enchant = (int)(long)dict["Enchant"];
		Attack = (int)(long)dict["Attack"];

		List<object> skills = dict.ContainsKey("Skills") ? dict["Skills"] as List<object> : null;
		if(skills != null)
		{
			foreach(object skill in skills)
			{
				Dictionary<string, object> skillDict = skill as Dictionary<string, object>;
				// A skill saved without its row is an empty dictionary and is dropped.
				if(skillDict != null && skillDict.ContainsKey("ID"))
				{
					m_skills.Add(new Skill(skillDict));
				}
			}
		}
	}

	public WeaponData WeaponData { get { return m_data as WeaponData; } }

	public bool isMaxEnchant { get { return Enchant >= WeaponData.MaxEnchant; } }

	public int Enchant { get; private set; }

	// The rolled base attack; the enchant bonus comes from GetSkillValue(Attack, Adds).
	public int Attack { get; private set; }

	public List<Skill> Skills { get { return m_skills; } }

	public string GetSkillDesc(int index)
	{
		Skill skill = m_skills[index];
		return string.Format("{0} +{1}", skill.SkillData ? skill.SkillData.name : string.Empty, skill.Value);
	}

	public float GetSkillValue(SkillType type, Operator op)
	{
		float value = 0f;
		for(int nIndex = 0; nIndex < m_skills.Count; ++nIndex)
		{
			SkillData skillData = m_skills[nIndex].SkillData;
			if(skillData && skillData.skillType == type && skillData.Operator == op)
			{
				value += m_skills[nIndex].Value;
			}
		}

		if(type == SkillType.Attack && op == Operator.Adds)
		{
			value += Enchant * WeaponData.EnchantAttack;
		}

		return value;
	}

	/// <summary>
	/// One attempt at the next level. Nothing is paid when materials, items, gold or the ticket's
	/// cash fall short, nor for a weapon at max enchant or without a row for the next level.
	/// </summary>
	public WeaponEnchantResult onEnchant(float rateBonus, int ticketCashPrice)
	{
		int level = Enchant + 1;
		WeaponData weaponData = WeaponData;
		WeaponEnchantData enchantData = WeaponEnchantTable.GetData(level);
		if(isMaxEnchant || !enchantData)
		{
			return WeaponEnchantResult.Fail;
		}

		InventoryManager inventory = DH_Singleton<InventoryManager>.Instance;
		ItemManager itemManager = DH_Singleton<ItemManager>.Instance;

		int[] materialCounts = new int[weaponData.EnchantMaterialIDs.Length];
		for(int nIndex = 0; nIndex < materialCounts.Length; ++nIndex)
		{
			materialCounts[nIndex] = WeaponEnchantTable.GetMaterialCount(nIndex + 1, level, weaponData.EnchantMaterialCounts[nIndex]);
			if(materialCounts[nIndex] > inventory.GetMaterialCount(weaponData.EnchantMaterialIDs[nIndex]))
			{
				return WeaponEnchantResult.LackMaterial;
			}
		}

		int[] itemCounts = new int[weaponData.EnchantItemIDs.Length];
		for(int nIndex = 0; nIndex < itemCounts.Length; ++nIndex)
		{
			itemCounts[nIndex] = WeaponEnchantTable.GetItemCount(nIndex + 1, level, weaponData.EnchantItemValues[nIndex]);
			if(itemCounts[nIndex] > itemManager.GetItemCount(weaponData.EnchantItemIDs[nIndex]))
			{
				return WeaponEnchantResult.LackMaterial;
			}
		}

		int price = enchantData.GetEnchantPrice(weaponData.EnchantPrice);
		if(Wealth.Instance.Gold < price || Wealth.Instance.Cash < ticketCashPrice)
		{
			return WeaponEnchantResult.LackWealth;
		}

		// Payment
		for(int nIndex = 0; nIndex < materialCounts.Length; ++nIndex)
		{
			if(0 < materialCounts[nIndex])
			{
				inventory.AddMaterial(weaponData.EnchantMaterialIDs[nIndex], -materialCounts[nIndex]);
			}
		}

		for(int nIndex = 0; nIndex < itemCounts.Length; ++nIndex)
		{
			if(0 < itemCounts[nIndex])
			{
				itemManager.AddItem(weaponData.EnchantItemIDs[nIndex], -itemCounts[nIndex]);
			}
		}

		Wealth.Instance.UseGold(price);
		if(0 < ticketCashPrice)
		{
			Wealth.Instance.AddCash(-ticketCashPrice);
		}

		// A rate of 1 or more (the ticket adds 1) always succeeds.
		WeaponEnchantResult result;
		float rate = enchantData.EnchantRate * weaponData.EnchantRate + rateBonus;
		if(1f <= rate || Random.value < rate)
		{
			Enchant = level;
			result = WeaponEnchantResult.Succeed;
		}
		else if(DESTROY_ENCHANT_LEVEL <= Enchant)
		{
			result = WeaponEnchantResult.Destroy;
		}
		else
		{
			result = WeaponEnchantResult.Fail;
		}

		inventory.SaveWeapon();

		return result;
	}

	public override Dictionary<string, object> GetSaveData()
	{
		List<object> skills = new List<object>();
		for(int nIndex = 0; nIndex < m_skills.Count; ++nIndex)
		{
			skills.Add(m_skills[nIndex].GetSaveData());
		}

		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("ID", Data.id);
		dict.Add("Key", Key);
		dict.Add("Enchant", Enchant);
		dict.Add("Attack", Attack);
		dict.Add("Skills", skills);
		return dict;
	}
}
