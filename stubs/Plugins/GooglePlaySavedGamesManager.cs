// Stand-in for Android Native's GooglePlaySavedGamesManager: cloud saved games, kept as named snapshots in
// memory. Callbacks run before the call returns.
using System;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public class GooglePlaySavedGamesManager : Singleton<GooglePlaySavedGamesManager>
{
	readonly Dictionary<string, string> m_snapshots = new Dictionary<string, string>();

	public void SaveSnapshot(string name, string data, Action<bool> onSaved)
	{
		m_snapshots[name] = data;
		if (onSaved != null)
			onSaved(true);
	}

	// onLoaded(found, data); data is null when there is no such snapshot.
	public void LoadSnapshot(string name, Action<bool, string> onLoaded)
	{
		string data;
		bool found = m_snapshots.TryGetValue(name, out data);
		if (onLoaded != null)
			onLoaded(found, found ? data : null);
	}

	public void DeleteSpanshotByName(string name)
	{
		m_snapshots.Remove(name);
		Debug.Log("GooglePlaySavedGamesManager: deleted snapshot " + name);
	}
}
