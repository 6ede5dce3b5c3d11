/*
 * Sets up a tabbed achievement popup: the menu is reset to tab 0. On every tab change, all layers
 * are hidden and only the chosen one is shown, two depth steps above LowDepth.
 */
using UnityEngine;

public class AchievementPopup : PopupUI
{
    public dhToggleButtonsB m_menus = null;
    public AchievementLayer[] m_layers = null;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, System.Action okAction = null, System.Action cancelAction = null, object param = null)
    {
        if (m_menus)
        {
            m_menus.SetSelectIndex(0);
            m_menus.OnChange = (index) => {
				for (int i = 0; i < m_layers.Length; i++)
				{
					m_layers[i].Hide();
				}
				m_layers[index].Show(LowDepth + 2);
			};
        }
        if (m_layers != null)
            m_layers[0].Show(LowDepth + 2);
        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }
}
