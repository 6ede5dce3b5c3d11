using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// The drop effect on the field when a unit dies: a reward icon and its amount, shown for a
/// second. Effect objects are children of this one and are reused once hidden.
/// </summary>
public class DropEffectManager : UI_Singleton<DropEffectManager>
{
	public const float SHOW_TIME = 1f;

	class DropEffect
	{
		public GameObject gameObject;
		public UISprite iconSprite;
		public UILabel amountLabel;
	}

	private List<DropEffect> m_effects = new List<DropEffect>();

	public void Show(RewardType type, int id, int amount)
	{
		DropEffect effect = getCacheEffect();

		Util.SetUISpriteFileName(effect.iconSprite, Util.GetRewardTypeIconFileName(type, id));
		effect.amountLabel.text = string.Format("+{0}", amount);
		effect.gameObject.SetActive(true);

		StartCoroutine(hideEffect(effect.gameObject));
	}

	IEnumerator hideEffect(GameObject effectObject)
	{
		yield return new WaitForSeconds(SHOW_TIME);

		if(effectObject)
		{
			effectObject.SetActive(false);
		}
	}

	DropEffect getCacheEffect()
	{
		for(int nIndex = 0; nIndex < m_effects.Count; ++nIndex)
		{
			if(m_effects[nIndex].gameObject && !m_effects[nIndex].gameObject.activeSelf)
			{
				return m_effects[nIndex];
			}
		}

		DropEffect effect = new DropEffect();
		effect.gameObject = new GameObject("DropEffect");
		effect.gameObject.transform.parent = transform;
		effect.gameObject.transform.localScale = Vector3.one;

		GameObject iconObject = new GameObject("Icon");
		iconObject.transform.parent = effect.gameObject.transform;
		effect.iconSprite = iconObject.AddComponent<UISprite>();

		GameObject amountObject = new GameObject("Amount");
		amountObject.transform.parent = effect.gameObject.transform;
		effect.amountLabel = amountObject.AddComponent<UILabel>();

		m_effects.Add(effect);
		return effect;
	}
}
