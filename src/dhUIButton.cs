using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// A button that can be switched off: Enabled = false greys its sprite, turns off its collider
/// and makes taps (OnClick) do nothing.
/// </summary>
public class dhUIButton : RHMonoBehaviour
{
    public UISprite m_sprite;
    public Collider m_collider;
    public Color m_disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
    public List<EventDelegate> onClick = new List<EventDelegate>();

    private bool m_enabled = true;

    public bool Enabled
    {
        get { return m_enabled; }
        set
        {
            m_enabled = value;
            if (m_sprite)
            {
                m_sprite.color = value ? Color.white : m_disabledColor;
            }
            if (m_collider)
            {
                m_collider.enabled = value;
            }
        }
    }

    public void OnClick()
    {
        if (m_enabled)
        {
            foreach (EventDelegate callback in onClick)
            {
                callback.Execute();
            }
        }
    }
}
