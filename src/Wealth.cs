using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// The player's gold and cash (diamonds); every change is saved at once.
/// </summary>
public class Wealth : DH_Singleton<Wealth>
{
	private int m_gold = 0;
	private int m_cash = 0;

	public int Gold { get { return m_gold; } }
	public int Cash { get { return m_cash; } }

	public void AddGold(int value)
	{
		m_gold += value;
		Save();
	}

	// Callers check Gold first, so nothing is clamped here.
	public void UseGold(int value)
	{
		m_gold -= value;
		Save();
	}

	// A negative value spends cash.
	public void AddCash(int value)
	{
		m_cash += value;
		Save();
	}

	public void Load()
	{
		m_gold = 0;
		m_cash = 0;

		string json = PlayerPrefs.GetString(Config.SAVE_WEALTH_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;
			if(data != null)
			{
				m_gold = (int)(long)data["Gold"];
				m_cash = (int)(long)data["Cash"];
			}
		}
	}

	public void Save()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("Gold", m_gold);
		data.Add("Cash", m_cash);

		string json = Json.Serialize(data);
		PlayerPrefs.SetString(Config.SAVE_WEALTH_KEY, Util.Encrypt(json));
	}
}
