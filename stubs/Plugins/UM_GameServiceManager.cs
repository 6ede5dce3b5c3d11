// Stand-in for Ultimate Mobile's UM_GameServiceManager: sign-in to the platform's game service.
// Connect succeeds on the next frame and then raises OnPlayerConnected; with no network it raises
// OnPlayerDisconnected instead.
using System;
using System.Collections;
using SA.Common.Pattern;

public class UM_GameServiceManager : Singleton<UM_GameServiceManager>
{
	public static event Action OnPlayerConnected;
	public static event Action OnPlayerDisconnected;

	bool m_isConnected = false;
	bool m_isConnecting = false;

	public bool IsConnected { get { return m_isConnected; } }

	public void Connect()
	{
		if (m_isConnected || m_isConnecting)
			return;

		m_isConnecting = true;
		StartCoroutine(ConnectNextFrame());
	}

	IEnumerator ConnectNextFrame()
	{
		yield return null;
		m_isConnecting = false;
		if (UnityEngine.Application.internetReachability == UnityEngine.NetworkReachability.NotReachable)
		{
			if (OnPlayerDisconnected != null)
				OnPlayerDisconnected();
			yield break;
		}
		m_isConnected = true;
		if (OnPlayerConnected != null)
			OnPlayerConnected();
	}
}
