/*
 * Shows an enchant level as a bar fraction plus a "level/max" label, or as a full bar labeled
 * "MAX".
 */
using UnityEngine;

/// <summary>
/// The enchant-level gauge, full at MAX_LEVEL.
/// </summary>
public class LevelGaugeUI : MonoBehaviour
{
    public const int MAX_LEVEL = 20;

    public UIProgressBar m_progressBar;
    public UILabel m_levelLabel;

    public void Show(int level)
    {
        if (m_progressBar)
        {
            // The cast avoids integer division: level 5 gives 5 / 20 = 0.25 instead of 0.
            m_progressBar.value = (float)level / MAX_LEVEL;
        }
        if (m_levelLabel)
        {
            m_levelLabel.text = string.Format("{0}/{1}", level, MAX_LEVEL);
        }
    }

    public void Max()
    {
        if (m_progressBar)
        {
            m_progressBar.value = 1.0f;
        }
        if (m_levelLabel)
        {
            m_levelLabel.text = "MAX";
        }
    }
}
