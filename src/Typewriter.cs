/*
 * Reveals a string in m_label one character at a time. A character is added on the first frame
 * after more than 0.05 seconds of waiting, so the speed is limited by the frame rate. The finished
 * callback is called once at the end. Show clears the label and the progress before starting.
 */
using UnityEngine;

public class Typewriter : MonoBehaviour
{
	private const float WAIT_TIME = 0.05f;

	private float waitTimer = 0;

	private int currentIndex = 0;

	string wholeText = string.Empty;
	string typewriterText = string.Empty;

	bool isPlay = false;

	System.Action m_finishedCallback;

	public UILabel m_label;

	public void Show(string s, System.Action finishedCallback)
	{
		Reset();
		m_finishedCallback = finishedCallback;

		wholeText = s;

		isPlay = true;
	}

	public void Reset()
	{
		waitTimer = 0;
		currentIndex = 0;

		if (m_label)
			m_label.text = string.Empty;

		typewriterText = string.Empty;
	}

	void Update()
	{
		if (isPlay)
		{
			waitTimer += Time.deltaTime;

			// At most one character is added per frame, and the timer restarts after each one.
			if (waitTimer > WAIT_TIME && currentIndex < wholeText.Length)
			{
				typewriterText += wholeText[currentIndex];
				if (m_label)
				{
					m_label.text = typewriterText;
				}
				waitTimer = 0;
				currentIndex++;
			}

			// An empty string finishes on the first Update without writing anything.
			if(currentIndex >= wholeText.Length)
			{
				isPlay = false;

				if (m_finishedCallback != null)
					m_finishedCallback();
			}
		}
	}
}
