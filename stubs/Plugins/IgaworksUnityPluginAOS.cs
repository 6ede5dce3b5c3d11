// Stand-in for IGAWorks' Adbrix Android plug-in (analytics): each call is recorded in Calls and logged.
using System.Collections.Generic;
using UnityEngine;

namespace IgaworksUnityAOS
{
	public class IgaworksUnityPluginAOS : MonoBehaviour
	{
		public static List<string> Calls = new List<string>();

		public static void InitPlugin()
		{
			Record("InitPlugin");
		}

		public static class Common
		{
			public static void startSession()
			{
				Record("Common.startSession");
			}
		}

		public static class Adbrix
		{
			public static void firstTimeExperience(string name)
			{
				Record("Adbrix.firstTimeExperience " + name);
			}
		}

		static void Record(string call)
		{
			Calls.Add(call);
			Debug.Log("IgaworksUnityPluginAOS." + call);
		}
	}
}
