/// <summary>
/// Names where an asset comes from; None is the plain Resources folder.
/// </summary>
public class AssetManager
{
	public enum AssetBundleType
	{
		None,
		Texture,
		Prefab,
	}
}
