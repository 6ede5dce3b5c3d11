/*
 * Draws one attendance-board cell from values its owner passes in. Each UI reference is optional
 * and is skipped when unassigned.
 */
using UnityEngine;

/// <summary>
/// One day of the attendance board: day, reward icon and amount, and the stamp of a claimed day.
/// </summary>
public class AttendanceCell : MonoBehaviour
{
    public UIPanel m_panel;
    public UILabel m_dayLabel;
    public UISprite m_iconSprite;
    public UILabel m_valueLabel;
    public GameObject m_stampObject;

    public void SetDepth(int depth)
    {
        if (m_panel)
        {
            m_panel.depth = depth;
        }
    }

    /// <summary>
    /// The stamp is set both ways from received, so a reused cell drops a stamp left over from an
    /// earlier day.
    /// </summary>
    public void Show(int day, RewardType type, string iconFileName, int value, bool received)
    {
        if (m_dayLabel)
        {
            // Day 3 shows as "DAY 3".
            m_dayLabel.text = string.Format("DAY {0}", day);
        }
        if (m_iconSprite)
        {
            m_iconSprite.spriteName = iconFileName;
        }
        if (m_valueLabel)
        {
            m_valueLabel.text = string.Format("{0}", value);
        }
        if (m_stampObject)
        {
            m_stampObject.SetActive(received);
        }
    }

    /// <summary>
    /// Turns only the stamp on; the day, icon and amount stay as drawn.
    /// </summary>
    public void ShowStamp()
    {
        if (m_stampObject)
        {
            m_stampObject.SetActive(true);
        }
    }
}
