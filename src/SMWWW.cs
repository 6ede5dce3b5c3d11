/*
 * A persistent singleton for network work. Send posts a form and ReceiptCheck sends JSON to the
 * receipt endpoint. Both run as coroutines that poll the request every frame and then report
 * (success, text) to a callback. GetServerTime reads the Date header from a time server, reuses
 * that value for five minutes by adding local elapsed time to it, and returns DateTime.MinValue
 * when it is offline or the request fails. GetDeviceID reads the Android secure id through JNI.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SMWWW : MonoBehaviour
{
	private bool isInit = false;

	static SMWWW s_instance = null;

	private System.Action<bool, string> m_finishedCallback;

	/// <summary>
	/// The first access creates the instance from the prefab. Awake then keeps it alive across
	/// scene loads.
	/// </summary>
	public static SMWWW instance { get { if (s_instance == null) CreateInstance(); return s_instance; } }

	public static void CreateInstance()
	{
		if (s_instance == null)
		{
			GameObject prefab = ResourcesManager.LoadAsset<GameObject>(AssetManager.AssetBundleType.None, "SM/SMWWW");
			GameObject obj = GameObject.Instantiate(prefab);
			s_instance = obj.GetComponent<SMWWW>();
		}
	}

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void init()
	{
		if (false == isInit)
		{
			isInit = true;
		}
	}

	public string GetDeviceID()
	{
		AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = unityClass.GetStatic<AndroidJavaObject>("currentActivity");

		AndroidJavaObject objResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaClass Secure = new AndroidJavaClass("android.provider.Settings$Secure");
		// Goes through UnityPlayer.currentActivity to the content resolver and then
		// Settings.Secure. This works only on an Android player.
		return Secure.CallStatic<string>("getString", objResolver, "android_id");
	}

	public void Send(string url, WWWForm form, System.Action<bool, string> finishedCallback)
	{
		StartCoroutine(GetText(url, form, finishedCallback));
	}

	IEnumerator GetText(string url, WWWForm form, System.Action<bool, string> callback)
	{
		WWW web = new WWW(url, form);

		// Yields one frame at a time until the request completes.
		do
		{
			yield return null;
		} while (!web.isDone);

		// On failure the callback receives false and null text. On success it receives true and
		// the response body.
		if (web.error != null)
		{
			Debug.LogError("web.error=" + web.error);

			if (callback != null)
				callback(false, null);

			yield break;
		}
		else
		{
			if (callback != null)
				callback(true, web.text);
		}
	}


	System.DateTime m_serverTime = System.DateTime.MinValue;
	System.DateTime m_lastUpdateTime = System.DateTime.MinValue;

	const int UPDATE_SERVER_TIME = 300;

	/// <summary>
	/// 서버 시간 구하기
	/// </summary>
	/// <returns>서버 시간같은 경우 인터넷 연결을 못해는 경우 포맷시간으로</returns>
	public System.DateTime GetServerTime()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
		{
			// Before the first successful fetch, m_lastUpdateTime is MinValue, so the elapsed time
			// is huge and a fetch always happens. A failed fetch does not update it, so the next
			// call tries again.
			System.TimeSpan timespan = System.DateTime.Now - m_lastUpdateTime;

			if (UPDATE_SERVER_TIME <= timespan.TotalSeconds)
			{
				System.Net.HttpWebRequest wr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Config.TIME_SERVER_URL);

				if (wr == null)
				{
					wr = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(Config.TIME_SERVER_SUB_URL);
				}

				if (wr != null)
				{
					// The timeout is 5 seconds, and GetResponse blocks the calling thread for up
					// to that long.
					wr.Timeout = 5000;
					System.Net.HttpWebResponse response;
					try
					{
						response = (System.Net.HttpWebResponse)wr.GetResponse();
					}
					catch (System.Net.WebException)
					{
						// No answer in time or an error answer: the fallback time below.
						return System.DateTime.MinValue;
					}

					if (response.StatusCode == System.Net.HttpStatusCode.OK)
					{
						// Takes the time from the HTTP Date response header and caches it together
						// with the local time at which it was read.
						System.DateTime date = System.Convert.ToDateTime(response.Headers.Get("Date"));

						m_serverTime = date;
						m_lastUpdateTime = System.DateTime.Now;

						response.Close();
						response = null;
						wr.Abort();
						wr = null;

						return date;
					}
					else
					{
						response.Close();
						response = null;
						wr.Abort();
						wr = null;
					}
				}
			}
			else
			{
				// Uses the cached time plus the local time elapsed since then. For example, a
				// server time of 12:00:00 read 100 seconds ago gives 12:01:40.
				return m_serverTime.AddSeconds(timespan.TotalSeconds);
			}
		}

		// Reached when there is no network or the response status is not OK. Callers must treat
		// MinValue as "unknown".
		return System.DateTime.MinValue;
	}

	public void SendReceipt(string productId, string token, System.Action<bool, string> callback)
	{
		StartCoroutine(GetTextReceipt(productId, token, callback));
	}

	IEnumerator GetTextReceipt(string productId, string token, System.Action<bool, string> callback)
	{
		WWWForm form = new WWWForm();
		Dictionary<string, string> dict = new Dictionary<string, string>();
        dict.Add("packageName", "com.zaldenex.samuraikazuya.google");
		dict.Add("productId", productId);
		dict.Add("token", token);

		string body = MiniJSON.Json.Serialize(dict);
		byte[] data = System.Text.Encoding.UTF8.GetBytes(body);

		Dictionary<string, string> headers = new Dictionary<string, string>();
		// headers now refers to the form's header dictionary, and Content-Type is set on that
		// dictionary.
		headers = form.headers;

		headers["Content-Type"] = "application/json";
		WWW web = new WWW(Config.RECEIPT_CHECK_URL, data, headers);

		do
		{
			yield return null;
		} while (!web.isDone);

		if (web.error != null)
		{
			Debug.LogError("web.error=" + web.error);

			if (callback != null)
				callback(false, web.text);

			yield break;
		}
		else
		{
			JSONObject json = new JSONObject(web.text);

			// A receipt passes only when the JSON contains a "result" object whose "success" is 1.
			// Every other response reports false, along with the raw text.
			if (json != null && json.Get("result") != null)
			{
				JSONObject result = json.GetJSONObject("result");

				if (result != null && callback != null)
				{
					callback(1 == result.GetInt("success"), web.text);
				}
				else if (callback != null)
				{
					callback(false, web.text);
				}
			}
			else if (callback != null)
			{
				callback(false, web.text);
			}
		}
	}
}
