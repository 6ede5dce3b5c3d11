/*
 * Shows a speech bubble by activating it and replaying text through a typewriter, which receives
 * the finish callback.
 */
using UnityEngine;

public class SpeechBubbleUI : RHMonoBehaviour
{
	// 유니티 컴포넌트
	public UILabel m_label;
	public Typewriter m_typewriter;

	public void Show(string t, System.Action finishedCallback)
	{
		cacheGameObject.SetActive(true);

		if(m_typewriter ) {
			m_typewriter.Reset();
			m_typewriter.Show(t, finishedCallback);
		}
	}

	public void Hide()
	{
		cacheGameObject.SetActive(false);
	}
}
