using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// The store, opened on ShopPopupData.TabMenu. Each tab lists its offers from the Shops table;
/// buying is not part of it.
/// </summary>
public class ShopPopup : PopupUI
{
    public enum ShopTabMenu
    {
        Dia,
        Gold,
    }

    public dhToggleButtonsB m_tabs;
    /// <summary>
    /// One label an offer; offers beyond the labels are not shown, unused labels are hidden.
    /// </summary>
    public UILabel[] m_offerLabels;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        ShopPopupData data = popupData as ShopPopupData;
        ShopTabMenu tab = data ? data.TabMenu : ShopTabMenu.Dia;

        if (m_tabs)
        {
            m_tabs.SetSelectIndex((int)tab);
            m_tabs.OnChange = (index) => {
                showTab((ShopTabMenu)index);
            };
        }
        showTab(tab);

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    void showTab(ShopTabMenu tab)
    {
        List<ShopData> offers = ShopTable.GetData(tab == ShopTabMenu.Gold ? ShopData.Type.Gold : ShopData.Type.Diamond);
        for (int i = 0; i < m_offerLabels.Length; i++)
        {
            bool show = i < offers.Count;
            m_offerLabels[i].gameObject.SetActive(show);
            if (show)
            {
                m_offerLabels[i].text = string.Format("{0} - {1} {2}", offers[i].name, offers[i].Price, offers[i].priceType);
            }
        }
    }
}
