using UnityEngine;
using System;

/// <summary>
/// A countdown label. startTimer counts the seconds down with the frame time, rewrites the label
/// every tick interval and calls the finished callback once it reaches zero.
/// </summary>
public class TimerUI : RHMonoBehaviour
{
    public enum Mode
    {
        Real,
    }

    public enum TextType
    {
        HHMMSS,
    }

    public UILabel m_timerLabel;

    private Mode m_mode = Mode.Real;
    private TextType m_textType = TextType.HHMMSS;
    private Action m_finishedCallback;

    private bool m_isPlay;
    private float m_remainTime;
    private float m_tickInterval;
    private float m_tickTime;

    public void SetMode(Mode mode)
    {
        m_mode = mode;
    }

    public void setTextType(TextType textType)
    {
        m_textType = textType;
    }

    public void setFinishedCallback(Action finishedCallback)
    {
        m_finishedCallback = finishedCallback;
    }

    public void startTimer(float seconds, float tickInterval)
    {
        m_remainTime = Mathf.Max(0, seconds);
        m_tickInterval = tickInterval;
        m_tickTime = 0;
        m_isPlay = true;
        updateText();
    }

    public void stopTimer()
    {
        m_isPlay = false;
    }

    public void Reset()
    {
        m_isPlay = false;
        m_remainTime = 0;
        m_tickTime = 0;
        updateText();
    }

    void Update()
    {
        if (!m_isPlay)
        {
            return;
        }

        m_remainTime -= Time.deltaTime;
        m_tickTime += Time.deltaTime;

        if (m_remainTime <= 0)
        {
            m_remainTime = 0;
            m_isPlay = false;
            updateText();
            if (m_finishedCallback != null)
            {
                m_finishedCallback();
            }
        }
        else if (m_tickInterval <= m_tickTime)
        {
            m_tickTime -= m_tickInterval;
            updateText();
        }
    }

    void updateText()
    {
        if (m_timerLabel)
        {
            // Rounded, so a count started on whole seconds shows whole steps despite frame-time drift.
            int seconds = Mathf.RoundToInt(m_remainTime);
            m_timerLabel.text = string.Format("{0:00}:{1:00}:{2:00}", seconds / 3600, (seconds % 3600) / 60, seconds % 60);
        }
    }
}
