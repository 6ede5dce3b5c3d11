// Stand-in for spine-unity: SkeletonDataAsset, a skeleton's data asset; a blank placeholder (no art here).
using UnityEngine;

namespace Spine.Unity
{
	public class SkeletonDataAsset : ScriptableObject
	{
	}
}
