using UnityEngine;

/// <summary>
/// Every asset is read from Resources, whatever bundle type it is asked for.
/// </summary>
public static class ResourcesManager
{
	public static T LoadAsset<T>(AssetManager.AssetBundleType type, string path) where T : Object
	{
		return Resources.Load<T>(path);
	}
}
