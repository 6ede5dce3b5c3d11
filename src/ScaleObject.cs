/*
 * Plays a pop effect. Show sets the scale to `over` minus 0.1 on x and y and tweens it up to
 * `over` in 0.1 seconds. When that forward tween finishes, the handler added in Start calls Hide,
 * which plays the tween in reverse.
 */
using UnityEngine;

public class ScaleObject : RHMonoBehaviour
{
	public TweenScale m_tweenScale;

	public Vector3 over = new Vector3(1.05f, 1.05f);

	bool isForward = true;

	void Start()
	{
		if (m_tweenScale)
		{
			m_tweenScale.AddOnFinished(() =>
			{
				// isForward is false during the reverse, so the reverse's own finish does not call
				// Hide again.
				if (isForward)
					Hide();
			});
		}
	}

	public void Show()
	{
		isForward = true;
		cacheTransform.localScale = new Vector3(over.x - 0.1f, over.y - 0.1f);
		if (m_tweenScale)
		{
			m_tweenScale.from = cacheTransform.localScale;
			m_tweenScale.to = over;
			m_tweenScale.duration = 0.1f;
			m_tweenScale.PlayForward();
		}
	}

	public void Hide()
	{
		isForward = false;
		if (m_tweenScale)
		{
			m_tweenScale.PlayReverse();
		}
	}
}
