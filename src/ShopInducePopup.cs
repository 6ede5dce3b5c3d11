/*
 * Passes a title and a description as popup data; the popup writes them into its two labels, if
 * assigned, then hands the rest of the setup to the base popup.
 */
using UnityEngine;
using System;

public class ShopInducePopupData : PopupData
{
    public string title { get; protected set; }
    public string desc { get; protected set; }

    public ShopInducePopupData(string title, string desc)
    {
        this.title = title;
        this.desc = desc;
    }
}

public class ShopInducePopup : PopupUI
{
    public UILabel m_titleLabel;
    public UILabel m_descLabel;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        // Any other PopupData subtype makes this cast yield null, so the labels keep their current
        // text.
        ShopInducePopupData data = popupData as ShopInducePopupData;

        if (data)
        {
            if (m_titleLabel)
            {
                m_titleLabel.text = data.title;
            }

            if (m_descLabel)
            {
                m_descLabel.text = data.desc;
            }
        }

        // Runs whether or not the cast matched, after the labels are filled.
        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }
}
