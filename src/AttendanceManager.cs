using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

#if UNITY_EDITOR
using UnityEditor;
using System.Text;
#endif

public class AttendanceManager : DH_Singleton<AttendanceManager>
{
    public static int ATTENDANCE_REWARD_POOL_ID = 2;

    System.DateTime m_lastDateTime = System.DateTime.MinValue;
    int             m_lastRewardIndex = -1;



    public System.DateTime LastDateTime { get { return m_lastDateTime; } }
    public int LastRewardIndex { get { return m_lastRewardIndex % 7; } }

    public bool ValidReward
    {
        get
        {
            var serverTime = SMWWW.instance.GetServerTime();
            if( serverTime == System.DateTime.MinValue )
                return false;

            if (LastDateTime < serverTime)
            {
                if(LastDateTime.Date != serverTime.Date)
                    return true;
            }
            return false;
        }
    }
    public int RewardIndex { get { return (LastRewardIndex + 1) % 7; } }

    public void GetReward()
    {
        if(ValidReward)
        {
            var pool = RewardPoolTable.GetData(ATTENDANCE_REWARD_POOL_ID);
            if(pool)
            {
                SMUser.Instance.GainReward(
                    new RewardResult(pool.RewardTypes[RewardIndex],
                        pool.RewardIds[RewardIndex],
                        0, 
                        pool.RewardValues[RewardIndex],
                        BoxRewardType.None));

                Debug.Log("AttendanceManager Get Reward");
            }

            m_lastRewardIndex = (m_lastRewardIndex + 1) % 7;
            m_lastDateTime = SMWWW.instance.GetServerTime();
            SaveData();
        }
    }

    public void LoadData()
    {
        m_lastRewardIndex = -1;
        m_lastDateTime = System.DateTime.MinValue;

        var json = PlayerPrefs.GetString(Config.SAVE_ATTENDANCE_KEY, string.Empty);
        if( 0 < json.Length )
        {
            json = Util.Decrypt(json);
            var dic = Json.Deserialize(json) as Dictionary<string, object>;
            m_lastRewardIndex = (int)(long)dic["LastRewardIndex"];
            System.DateTime dt = System.DateTime.MinValue;
            System.DateTime.TryParse((string)dic["LastDateTime"], out dt);
            m_lastDateTime = dt;

            var serverTime = SMWWW.instance.GetServerTime();
            if(System.DateTime.MinValue != serverTime)
            {
                if(serverTime.AddDays(-1).Date  != m_lastDateTime.Date && serverTime.Date != m_lastDateTime.Date)
                {
                    m_lastRewardIndex = -1;
                }
            }
        }
    }

    public void SaveData()
    {
        Dictionary<string, object> dic = new Dictionary<string, object>();
        dic.Add("LastRewardIndex", LastRewardIndex);
        dic.Add("LastDateTime", m_lastDateTime.ToString());

        string s = Json.Serialize(dic);
        PlayerPrefs.SetString(Config.SAVE_ATTENDANCE_KEY, Util.Encrypt(s));
    }
}
