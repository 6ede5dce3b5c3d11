// Stand-in for the Spine runtime: Skeleton and Bone. With no skeleton data, any bone name gives a bone at the origin.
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
		readonly Dictionary<string, Bone> m_bones = new Dictionary<string, Bone>();

		// Slot name -> name of the attached image (SpriteAttacher).
		internal readonly Dictionary<string, string> attachments = new Dictionary<string, string>();

		public float R { get; set; } = 1f;
		public float G { get; set; } = 1f;
		public float B { get; set; } = 1f;
		public float A { get; set; } = 1f;

		public Bone FindBone(string boneName)
		{
			if (!m_bones.TryGetValue(boneName, out Bone bone))
				m_bones[boneName] = bone = new Bone();
			return bone;
		}
	}
}
