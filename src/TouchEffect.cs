/*
 * Shows a one-shot Spine animation at a given world position and deactivates itself when the
 * animation completes. status tells callers whether this instance is free to reuse.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class TouchEffect : RHMonoBehaviour
{
	public SkeletonAnimation m_spine;

	public enum Status { Show, Hide }

	public Status status = Status.Hide;

	public void Show(Vector3 pt)
	{
		status = Status.Show;
		cacheGameObject.SetActive(true);
		cacheTransform.position = pt;

		if (m_spine)
		{
			m_spine.Initialize(true);
			m_spine.state.SetAnimation(0, "animation", false);
			// Each Show adds another handler to the Complete event.
			m_spine.state.Complete += new Spine.AnimationState.TrackEntryDelegate(State_Complete);
		}
	}

	void State_Complete(TrackEntry trackEntry)
	{
		cacheGameObject.SetActive(false);
		status = Status.Hide;
	}
}
