// Stand-in for the Spine runtime: Skeleton and Bone. A skeleton has only its "root" bone, at the origin.
using System.Collections.Generic;

namespace Spine
{
	public class Bone
	{
		// Skeleton-space X of the bone.
		public float worldX;

		internal Bone() { }
	}

	public class Skeleton
	{
		readonly Bone m_root = new Bone();

		// Slot name -> name of the attached image (SpriteAttacher).
		internal readonly Dictionary<string, string> attachments = new Dictionary<string, string>();

		public float R { get; set; } = 1f;
		public float G { get; set; } = 1f;
		public float B { get; set; } = 1f;
		public float A { get; set; } = 1f;

		public Bone FindBone(string boneName)
		{
			return boneName == "root" ? m_root : null;
		}
	}
}
