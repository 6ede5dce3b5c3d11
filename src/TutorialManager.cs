using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

/// <summary>
/// Tutorial state: the lobby tutorial's current step, and whether the crafting tutorial has
/// started (saved).
/// </summary>
public class TutorialManager : DH_Singleton<TutorialManager>
{
	public bool isLobbyTutorial = false;
	public TutorialData tutorialData = null;

	private bool m_makeWeaponTutorial = false;

	public bool isMakeWeaponTutorial { get { return m_makeWeaponTutorial; } }

	// The crafting tutorial starts the first time the player holds any material.
	public void CheckMakeWeaponTutorial()
	{
		if(!m_makeWeaponTutorial && 0 < DH_Singleton<InventoryManager>.Instance.ValidMaterialList.Count)
		{
			m_makeWeaponTutorial = true;
			Save();
		}
	}

	public void Load()
	{
		m_makeWeaponTutorial = false;

		string json = PlayerPrefs.GetString(Config.SAVE_TUTORIAL_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			Dictionary<string, object> data = Json.Deserialize(json) as Dictionary<string, object>;
			if(data != null)
			{
				m_makeWeaponTutorial = (bool)data["MakeWeaponTutorial"];
			}
		}
	}

	public void Save()
	{
		Dictionary<string, object> data = new Dictionary<string, object>();
		data.Add("MakeWeaponTutorial", m_makeWeaponTutorial);

		string json = Json.Serialize(data);
		PlayerPrefs.SetString(Config.SAVE_TUTORIAL_KEY, Util.Encrypt(json));
	}
}
