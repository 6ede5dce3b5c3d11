// Stand-in for IGAWorks' Adbrix iOS plug-in (analytics): each call is recorded in Calls and logged.
using System.Collections.Generic;
using UnityEngine;

public class AdBrixPluginIOS : MonoBehaviour
{
	public static List<string> Calls = new List<string>();

	public static void FirstTimeExperience(string name)
	{
		string call = "FirstTimeExperience " + name;
		Calls.Add(call);
		Debug.Log("AdBrixPluginIOS." + call);
	}
}
