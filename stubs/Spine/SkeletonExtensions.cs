// Stand-in for spine-unity: SkeletonExtensions.SetColor, tints the whole skeleton.
using UnityEngine;

namespace Spine.Unity
{
	public static class SkeletonExtensions
	{
		public static void SetColor(this Skeleton skeleton, Color color)
		{
			skeleton.R = color.r;
			skeleton.G = color.g;
			skeleton.B = color.b;
			skeleton.A = color.a;
		}
	}
}
