/*
 * A pooled effect that plays a particle system, a Spine animation or both, then hides itself and
 * calls the finished callback. Show sets the status to Show, meaning in use. Hide sets it back to
 * Cache, which marks it free for reuse by a manager.
 */
using UnityEngine;
using System.Collections;
using Spine.Unity;

public class SkillEffect : RHMonoBehaviour
{
	public enum Status { Show, Cache }

	public ParticleSystem m_particle;

	public UnityEngine.Vector3 StartPosition = UnityEngine.Vector3.zero;

	public SkeletonAnimation m_spine;

	public int SkillID;
	System.Action m_finishedCallback;

	Status m_status = Status.Cache;
	public Status status { get { return m_status; } }

	public void Show(System.Action finishedCallback)
	{
		m_status = Status.Show;
		m_finishedCallback = finishedCallback;
		cacheGameObject.SetActive(true);

		if(m_particle)
		{
			m_particle.Play();
			// The particle path waits for the system's main duration and then hides. When both a
			// particle system and a Spine animation are set, each path calls Hide and the
			// callback.
			StartCoroutine(finish(m_particle.main.duration));
		}

		if (m_spine)
		{
			m_spine.Initialize(true);
			m_spine.state.SetAnimation(0, "animation", false);
			// Each Show adds another Complete handler. That handler calls the callback passed to
			// this particular Show.
			m_spine.state.Complete += (trackEntry) => 
			{
				Hide();

				if (finishedCallback != null)
					finishedCallback();
			};
		}
	}

	IEnumerator finish(float duration)
	{
		yield return new WaitForSeconds(duration);
		Hide();

		if (m_finishedCallback != null)
			m_finishedCallback();
	}

	public void Hide()
	{
		m_status = Status.Cache;
		cacheGameObject.SetActive(false);
	}



}
