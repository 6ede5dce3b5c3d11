using System.Collections.Generic;

/// <summary>
/// An owned potion stack; while isUse is set its value buffs the stat of its skill type.
/// </summary>
public class Potion : InventoryObject
{
	public bool isUse = false;

	public Potion(PotionData data, int count)
	{
		m_data = data;
		Count = count;
	}

	public Potion(Dictionary<string, object> dict)
	{
		m_data = PotionTable.GetData((int)(long)dict["ID"]);
		Count = (int)(long)dict["Count"];
		isUse = (bool)dict["Use"];
	}

	public new PotionData Data { get { return m_data as PotionData; } }

	public override Dictionary<string, object> GetSaveData()
	{
		Dictionary<string, object> dict = new Dictionary<string, object>();
		dict.Add("ID", m_data.id);
		dict.Add("Count", Count);
		dict.Add("Use", isUse);
		return dict;
	}
}
