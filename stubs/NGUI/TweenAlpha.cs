// Stand-in for NGUI: TweenAlpha, tweens the alpha of the UIRect (widget or panel) on its object.
using UnityEngine;

public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;

	float m_value = 1f;

	public float value
	{
		get
		{
			UIRect rect = GetComponent<UIRect>();
			return rect != null ? rect.alpha : m_value;
		}
		set
		{
			m_value = value;
			UIRect rect = GetComponent<UIRect>();
			if (rect != null)
				rect.alpha = value;
		}
	}

	protected override void Sample(float factor)
	{
		value = from + (to - from) * factor;
	}
}
