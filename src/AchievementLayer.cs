using UnityEngine;

/// <summary>
/// One tab page of the achievement popup.
/// </summary>
public class AchievementLayer : MonoBehaviour
{
    public UIPanel m_panel;

    public void Show(int depth)
    {
        gameObject.SetActive(true);
        if (m_panel)
        {
            m_panel.depth = depth;
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
