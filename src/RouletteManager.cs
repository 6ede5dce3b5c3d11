/*
 * Allows a limited number of roulette spins per calendar day of server time. It saves the spin
 * count and the time of the last spin to PlayerPrefs. A spin is refused whenever no server time is
 * available.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MiniJSON;

public class RouletteManager : DH_Singleton<RouletteManager> 
{
	/// <summary>
	/// MinValue means no spin has been recorded, so the day comparison in Valid fails and the count
	/// resets.
	/// </summary>
	private DateTime m_lastRouetteTime = DateTime.MinValue;
	public static int MAX_DAILY_WATCH_AD_COUNT = 4;
	
	public int Count
	{
		get; protected set;
	}
	
	/// <summary>
	/// Reading this can reset Count to 0 when the last spin fell on a different day, without
	/// saving. On the same day, Count 4 gives 4 &gt; 3, which passes, and Count 5 fails.
	/// </summary>
	public bool Valid
	{
		get
		{
			DateTime now = SMWWW.instance.GetServerTime();
			
			if(DateTime.MinValue == now) return false;
			
			if( m_lastRouetteTime.Year == now.Year && 
				m_lastRouetteTime.Month == now.Month && 
				m_lastRouetteTime.Day == now.Day) 
			{
				return (MAX_DAILY_WATCH_AD_COUNT > (Count - 1));
			}
			Count = 0;
			return true;
		}
	}
	
	/// <summary>
	/// True only for the first spin of the current day.
	/// </summary>
	public bool isFree
	{
		get
		{
			
			if( Valid )
			{
				if( 0 == Count)
				{
					return true;
				}
			}
			return false;
		}
	}
	
	public bool OnRouette()
	{
		if(Valid)
		{
			m_lastRouetteTime = SMWWW.instance.GetServerTime();

			Count++;
			
			UIRoot.Broadcast("OnChangeRouette");
			
			SaveData();
			
			return true;
		}
		
		return false;
	}
	
	public void LoadData()
	{
		Count = 0;
		
		m_lastRouetteTime = DateTime.MinValue;
		
		string jsonString = PlayerPrefs.GetString(Config.SAVE_ROULETTE_KEY, string.Empty);
		if(0 < jsonString.Length)
		{
			jsonString = Util.Decrypt(jsonString);
			
			Dictionary<string, object> object_data = Json.Deserialize(jsonString) as Dictionary<string, object>;

			Count = (int)(long)object_data["Count"];
			
			DateTime dt;
			dt = DateTime.MinValue;
			// If parsing fails, TryParse leaves dt at MinValue, and Valid treats that as a new
			// day.
			DateTime.TryParse( 	(string)object_data["LastWatchTime"], out dt );
			
			m_lastRouetteTime = dt;
		}
		
		UIRoot.Broadcast("OnChangeRouette");
	}
	
	public void SaveData()
	{
		Dictionary<string, object> values = new Dictionary<string, object>();

		values.Add( "Count", 			Count);
		// Stored with the default ToString format, which LoadData parses back.
		values.Add( "LastWatchTime", 	m_lastRouetteTime.ToString());
		
		string jsonString = Json.Serialize(values);
		PlayerPrefs.SetString(Config.SAVE_ROULETTE_KEY, Util.Encrypt(jsonString));
	}
}
