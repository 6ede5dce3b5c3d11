// Stand-in for spine-unity: SpriteAttacher, puts a Unity sprite on a skeleton slot (recorded, not drawn).
using UnityEngine;

namespace Spine.Unity.Modules
{
	public class SpriteAttacher : MonoBehaviour
	{
		public bool attachOnStart = true;
		public Sprite sprite;
		public string slot;

		string m_attachment;

		void Start()
		{
			if (attachOnStart)
				Attach();
		}

		// Prepares the attachment from slot and sprite; without overwrite a prepared one is kept.
		public void Initialize(bool overwrite = true)
		{
			if (overwrite || m_attachment == null)
				m_attachment = sprite != null ? sprite.name : "";
		}

		public void Attach()
		{
			Initialize(false);
			SkeletonAnimation skeletonAnimation = GetComponent<SkeletonAnimation>();
			if (skeletonAnimation != null && !string.IsNullOrEmpty(slot))
				skeletonAnimation.Skeleton.attachments[slot] = m_attachment;
		}
	}
}
