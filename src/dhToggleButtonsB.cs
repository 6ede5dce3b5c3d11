using UnityEngine;
using System;

/// <summary>
/// A group of tab buttons of which one is selected. SetSelectIndex only draws the selection;
/// a tap (OnClickButton) selects and raises OnChange.
/// </summary>
public class dhToggleButtonsB : MonoBehaviour
{
    public UISprite[] m_buttons;
    public string m_selectSpriteName = "tab_on";
    public string m_normalSpriteName = "tab_off";

    public Action<int> OnChange;

    private int m_selectIndex = -1;

    void Awake()
    {
        // Each tab's button hands its tap to OnClickButton with that tab's index.
        for (int i = 0; i < m_buttons.Length; i++)
        {
            int index = i;
            dhUIButton button = m_buttons[i] ? m_buttons[i].GetComponent<dhUIButton>() : null;
            if (button)
            {
                button.onClick.Add(new EventDelegate(() => OnClickButton(index)));
            }
        }
    }

    public void SetSelectIndex(int index)
    {
        m_selectIndex = index;
        for (int i = 0; i < m_buttons.Length; i++)
        {
            if (m_buttons[i])
            {
                m_buttons[i].spriteName = (i == index) ? m_selectSpriteName : m_normalSpriteName;
            }
        }
    }

    public void OnClickButton(int index)
    {
        // A tap on the selected tab or outside the group changes nothing.
        if (index < 0 || m_buttons.Length <= index || index == m_selectIndex)
        {
            return;
        }

        SetSelectIndex(index);
        if (OnChange != null)
        {
            OnChange(index);
        }
    }
}
