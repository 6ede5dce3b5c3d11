// Stand-in for NGUI: UITweener, the base of the tweens. While enabled it runs, frame by frame, from its
// current factor towards 1 (forward) or 0 (reverse); at the end it disables itself and fires onFinished.
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public float delay = 0f;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	double m_factor = 0.0;
	bool m_forward = true;
	bool m_started = false;
	float m_delayLeft = 0f;

	public void AddOnFinished(EventDelegate.Callback callback)
	{
		onFinished.Add(new EventDelegate(callback));
	}

	public void PlayForward()
	{
		Play(true);
	}

	public void PlayReverse()
	{
		Play(false);
	}

	void Play(bool forward)
	{
		m_forward = forward;
		if (!enabled)
		{
			// A stopped tween waits its delay again before it moves.
			m_started = false;
			enabled = true;
		}
	}

	void Update()
	{
		float delta = Time.deltaTime;
		if (!m_started)
		{
			m_started = true;
			m_delayLeft = delay;
		}
		if (0f < m_delayLeft)
		{
			m_delayLeft -= delta;
			if (0f < m_delayLeft)
				return;
			delta = -m_delayLeft;
			m_delayLeft = 0f;
		}

		double step = 0f < duration ? delta / (double)duration : 1.0;
		m_factor += m_forward ? step : -step;
		bool finished = m_forward ? 1.0 <= m_factor : m_factor <= 0.0;
		m_factor = System.Math.Clamp(m_factor, 0.0, 1.0);
		Sample((float)m_factor);

		if (finished)
		{
			// Disabled first, so a callback that plays the tween again keeps it running.
			enabled = false;
			EventDelegate.Execute(onFinished);
		}
	}

	// Applies the tween's value at the given factor (0 = from, 1 = to).
	protected abstract void Sample(float factor);
}
