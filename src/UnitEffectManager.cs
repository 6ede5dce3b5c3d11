/*
 * Pools SkillEffect instances for one unit. Skill effects are kept in lists keyed by skill data id
 * and parented under m_bottom. Critical effects are kept in one list under this object. Both show
 * methods reuse the first pooled effect whose status is Cache, or else instantiate a new one from
 * a prefab and add it to the pool. Effects go back to Cache through their own Hide, so the pools
 * only ever grow.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnitEffectManager : RHMonoBehaviour
{
	[Header("Critical")]
	public Transform			m_bottom;

	List<SkillEffect>		m_criticalEffects			= new List<SkillEffect>();
	Dictionary<int, List<SkillEffect>> m_effects		= new Dictionary<int, List<SkillEffect>>();

	public void Show(Skill skill)
	{
		SkillEffect skilleffect = getCacheSkillEffect(skill);
		if(skilleffect)
		{
			// No callback is passed, because the effect hides itself and that alone frees it for
			// reuse.
			skilleffect.Show(null);
		}
	}

	SkillEffect getCacheSkillEffect(Skill skill)
	{
		if(skill)
		{
			if (m_effects.ContainsKey(skill.SkillData.id))
			{
				List<SkillEffect> skilleffectList = m_effects[skill.SkillData.id];
				for (int i = 0; i < skilleffectList.Count; ++i)
				{
					if (skilleffectList[i].status == SkillEffect.Status.Cache)
						return skilleffectList[i];
				}

				// Every effect pooled for this id is busy, so another one is created and appended.
				return createCacheSkillEffect(skill.SkillData);
			}
			else
			{
				return createCacheSkillEffect(skill.SkillData);
			}
		}
		// A null skill yields null, and Show then does nothing.
		return null;
	}

	SkillEffect createCacheSkillEffect(SkillData skillData)
	{
		if(skillData)
		{
			// The prefab path comes from the skill data's Model, for example "SM/Effect/" followed
			// by that name.
			GameObject prefab = ResourcesManager.LoadAsset<GameObject>(AssetManager.AssetBundleType.None, string.Format("SM/Effect/{0}", skillData.Model));
			GameObject obj = GameObject.Instantiate(prefab);
			SkillEffect effect = obj.GetComponent<SkillEffect>();
			if (effect)
			{
				effect.cacheTransform.parent = m_bottom;
				effect.cacheTransform.localScale = Vector3.one;
				// The offset under m_bottom comes from the skill data. z stays 0 because the
				// two-argument Vector3 is used.
				effect.cacheTransform.localPosition = new Vector3(skillData.PositionX, skillData.PositionY);
				// Only instances that have a SkillEffect component enter the pool.
				addDictEffect(skillData.id, effect);
				return effect;
			}
		}

		return null;
	}

	/// <summary>
	/// The list for an id is created the first time an effect for that id is registered.
	/// </summary>
	void addDictEffect(int id, SkillEffect effect)
	{
		if (m_effects.ContainsKey(id))
		{
			m_effects[id].Add(effect);
		}
		else
		{
			List<SkillEffect> effectList = new List<SkillEffect>();
			effectList.Add(effect);
			m_effects.Add(id, effectList);
		}
	}

	public void ShowCriticalEffect()
	{
		SkillEffect skilleffect = getCacheCriticalEffect();
		if(skilleffect)
		{
			skilleffect.Show(null);
		}
	}

	SkillEffect createCriticalEffect()
	{
		GameObject prefab = ResourcesManager.LoadAsset<GameObject>(AssetManager.AssetBundleType.None, "SM/Effect/CriticalEffect");
		GameObject obj = GameObject.Instantiate(prefab);
		SkillEffect effect = obj.GetComponent<SkillEffect>();
		if (effect)
		{
			// Critical effects sit at this object's origin, not under m_bottom.
			effect.cacheTransform.parent = cacheTransform;
			effect.cacheTransform.localScale = Vector3.one;
			effect.cacheTransform.localPosition = Vector3.zero;
			m_criticalEffects.Add(effect);
			return effect;
		}

		return null;
	}

	/// <summary>
	/// Same lookup as for skill effects, but over a single list.
	/// </summary>
	SkillEffect getCacheCriticalEffect()
	{
		for (int i = 0; i < m_criticalEffects.Count; ++i)
		{
			if (m_criticalEffects[i].status == SkillEffect.Status.Cache)
				return m_criticalEffects[i];
		}

		return createCriticalEffect();
	}
}
