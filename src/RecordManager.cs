/*
 * Keeps a chosen level for each tower floor in memory. Every change is saved at once to
 * PlayerPrefs as an encrypted JSON object.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

// 기록 매니저.
public class RecordManager : DH_Singleton<RecordManager>
{
	#region PROPERTIES
	
	private Dictionary<int, int> m_towerLevelRecords = new Dictionary<int, int>();
	
	public Dictionary<int, int> TowerLevelRecords { get { return m_towerLevelRecords; } }
	
	#endregion
	
	
	#region TOWER_RECORD
	
	// 타워 스테이지 레벨을 지정함.
	public void SelectTowerLevel(int towerFloor, int level)
	{
		// Overwrites any earlier level for this floor.
		if(m_towerLevelRecords.ContainsKey(towerFloor))
		{
			m_towerLevelRecords[towerFloor] = level;
		}
		else
		{
			m_towerLevelRecords.Add(towerFloor, level);
		}
		SaveTowerLevelRecord();
	}
	
	// 타워 스테이지 레벨 로드.
	public void LoadTowerLevelRecord()
	{
		// Clears the records first, so a missing save leaves every floor at the default of 0.
		m_towerLevelRecords.Clear();
		
		string jsonString = PlayerPrefs.GetString(Config.SAVE_TOWER_LEVEL_RECORD_KEY, string.Empty);
		if(0 < jsonString.Length)
		{
			jsonString = Util.Decrypt(jsonString);
			Dictionary<string, object> values = Json.Deserialize(jsonString) as Dictionary<string, object>;
			
			foreach(KeyValuePair<string, object> pair in values)
			{
				// The serialized JSON object has string keys and long values, hence int.Parse on
				// each key and the long-to-int cast on each value.
				m_towerLevelRecords.Add(int.Parse(pair.Key), (int)(long)pair.Value);
			}
		}
	}
	
	// 특정 충수의 레벨을 반환하는 함수.
	public int GetTowerStageLevel(int towerFloor)
	{
		if(m_towerLevelRecords.ContainsKey(towerFloor))
		{
			return m_towerLevelRecords[towerFloor];
		}
		return 0; // 기본 레벨.
	}
	
	// 타워 스테이지 레벨 저장.
	public void SaveTowerLevelRecord()
	{
		string jsonString = Json.Serialize(m_towerLevelRecords);
		PlayerPrefs.SetString(Config.SAVE_TOWER_LEVEL_RECORD_KEY, Util.Encrypt(jsonString));
	}
	
	#endregion
}
