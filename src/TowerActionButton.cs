/*
 * A button with a cooldown. ShowDelayAnimation shows the cover and fills the progress bar. Update
 * drains the bar over `delay` seconds and then hides the cover. Clicks reach OnClick only when no
 * cooldown is running.
 */
using UnityEngine;
using System;

public class TowerActionButton : RHMonoBehaviour
{
	public enum Status { Delay, None }

	Status m_status = Status.None;
	public UIProgressBar m_progressBar;
	public GameObject m_coverObject;
	[HideInInspector]
	public float delay = 1.0f;
	public Action OnClick;

	void Update()
	{
		if (Status.Delay == m_status && m_progressBar)
		{
			// With a delay of 2, the bar drops by 0.5 per second and is empty after about 2
			// seconds.
			m_progressBar.value -= ((1.0f / delay) * Time.deltaTime);

			if (0.0f >= m_progressBar.value)
			{
				m_status = Status.None;
				if (m_coverObject)
					m_coverObject.SetActive(false);
			}
		}
	}

	public void ShowDelayAnimation()
	{
		m_status = Status.Delay;
		if (m_coverObject)
		{
			m_coverObject.SetActive(true);
		}

		if (m_progressBar)
		{
			m_progressBar.value = 1.0f;
		}
	}

	public void onClick()
	{
		if (Status.None == m_status)
		{
			if (OnClick != null)
				OnClick();
		}
	}
}
