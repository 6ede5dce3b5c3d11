/*
 * Drives a character preview. Show loads the Spine skeleton and skin named by an awakening record,
 * starts a looping idle, shows or hides an aura skeleton, and fills the optional name and
 * description labels. SetWeapon and AttackAnimation act on the same body skeleton, so they expect
 * Show to have set it up. SetDepth keeps the body layered one step above the aura.
 */
using UnityEngine;
using Spine.Unity;
using Spine.Unity.Modules;

public class SimpleCharacterUI : MonoBehaviour
{
	public SkeletonAnimation m_spine;
	public SkeletonAnimation m_auraSpine;
	public SpriteAttacher m_spriteAttacher;
	public UILabel m_nameLabel;
	public UILabel m_descLabel;

	public void SetDepth(int depth)
	{
		Util.SetSpineDepth(m_auraSpine, depth);
		// The body takes depth + 1, so with depth 10 the aura sits at 10 and the body at 11.
		Util.SetSpineDepth(m_spine, depth + 1);
	}

	public void Show(Character character)
	{
		Show(character.AwakenData);
	}

	public void Show(AwakenData awakenData, bool blackColor = false)
	{
		if(awakenData ) {
			if(m_spine) {
				m_spine.skeletonDataAsset = ResourcesManager.LoadAsset<SkeletonDataAsset>(AssetManager.AssetBundleType.None, string.Format("Character/{0}/skeleton_SkeletonData", awakenData.Model));
				m_spine.initialSkinName = awakenData.Skin;
				// Initialize(true) rebuilds the skeleton so the newly assigned data asset and skin
				// take effect before any track is set.
				m_spine.Initialize(true);
				m_spine.state.ClearTracks();
				m_spine.state.SetAnimation(0, "idle", true);
				if(blackColor) {
					m_spine.skeleton.SetColor(new Color(0.2f, 0.2f, 0.2f));
				}
			}
			
			if(m_auraSpine ) {
				// The aura shows only when its name is longer than one character, so an empty or
				// one-character value hides the aura object.
				m_auraSpine.gameObject.SetActive(1 < awakenData.Aura.Length);
				if(1 < awakenData.Aura.Length) {
					m_auraSpine.initialSkinName = awakenData.Aura;
					m_auraSpine.Initialize(true);
					m_auraSpine.state.SetAnimation(0, "animation", true);
				}
			}

			if(m_nameLabel ) {
				m_nameLabel.text = awakenData.name;
			}

			if(m_descLabel ) {
				m_descLabel.text = awakenData.descript;
			}
		}
	}

	public void SetName(string s)
	{
		if(m_nameLabel) {
			m_nameLabel.text = s;
		}
	}

	public void SetDesc(string s)
	{
		if(m_descLabel) {
			m_descLabel.text = s;
		}
	}

	public void SetWeapon(int weaponID)
	{
		if(m_spriteAttacher) {
			Destroy(m_spriteAttacher);
		}

		if(m_spine) {
			// Each call replaces the previous attacher with a fresh one bound to the body's weapon
			// slot.
			m_spriteAttacher = m_spine.gameObject.AddComponent<SpriteAttacher>();
			m_spriteAttacher.slot = "weapon";
		}

		if(m_spriteAttacher) {
			// For example, weaponID 3 loads UITexture/sword/sword_3.
			var sprite = Resources.Load<Sprite>(string.Format("UITexture/sword/sword_{0}", weaponID));
			m_spriteAttacher.sprite = sprite;
			m_spriteAttacher.Initialize(true);
			m_spriteAttacher.enabled = true;
		}
	}

	public void AttackAnimation()
	{
		if(m_spine) {
			m_spine.state.SetAnimation(0, "attack_1", false);
			// Idle is queued on track 0 behind the one-shot attack, so the body goes back to its
			// loop once the attack ends.
			m_spine.state.AddAnimation(0, "idle", true, 0.0f);
		}
	}
}
