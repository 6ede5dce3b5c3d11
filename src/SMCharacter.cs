using System.Collections.Generic;

/// <summary>
/// The user's character: its awakening form, upgrade levels and equipped weapon, saved by SMUser.
/// </summary>
public class SMCharacter : Character
{
	public const int DEFAULT_AWAKEN_ID = 1;

	public SMCharacter(AwakenData awakenData)
	{
		AwakenData = awakenData;
	}

	/// <summary>
	/// Reads what GetSaveData writes; the weapon is looked up by its key, so weapons load first.
	/// </summary>
	public SMCharacter(Dictionary<string, object> dict)
	{
		AwakenData = AwakenTable.GetData((int)(long)dict["AwakenID"]);
		AttackEnchant = (int)(long)dict["AttackEnchant"];
		AttackSpeedEnchant = (int)(long)dict["AttackSpeedEnchant"];
		HPEnchant = (int)(long)dict["HPEnchant"];
		CriticalDamageEnchant = (int)(long)dict["CriticalDamageEnchant"];
		CriticalRateEnchant = (int)(long)dict["CriticalRateEnchant"];
		equipWeapon = DH_Singleton<InventoryManager>.Instance.GetWeapon((int)(long)dict["WeaponKey"]);
	}

	public Weapon equipWeapon { get; private set; }

	public void EquipWeapon(Weapon weapon, bool save)
	{
		equipWeapon = weapon;

		if(save)
		{
			SMUser.Instance.SaveCharacterData();
		}
	}

	public Dictionary<string, object> GetSaveData()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("AwakenID", AwakenData ? AwakenData.id : DEFAULT_AWAKEN_ID);
		dict.Add("AttackEnchant", AttackEnchant);
		dict.Add("AttackSpeedEnchant", AttackSpeedEnchant);
		dict.Add("HPEnchant", HPEnchant);
		dict.Add("CriticalDamageEnchant", CriticalDamageEnchant);
		dict.Add("CriticalRateEnchant", CriticalRateEnchant);
		// 0 is never a key (keys start at 1), so it stands for no weapon.
		dict.Add("WeaponKey", equipWeapon ? equipWeapon.Key : 0);
		return dict;
	}
}
