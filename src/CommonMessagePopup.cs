/*
 * Fills the title and message labels from a CommonMessagePopupData, then passes all arguments on
 * to PopupUI.SetPopupInfo.
 */
using UnityEngine;
using System;

/// <summary>
/// A title and a message; the OK button (onClickOk) closes it.
/// </summary>
public class CommonMessagePopup : PopupUI
{
    public UILabel m_titleLabel;
    public UILabel m_descLabel;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        CommonMessagePopupData data = popupData as CommonMessagePopupData;
        // Any other data type leaves the labels as they were but still reaches the base call.
        if (data)
        {
            if (m_titleLabel)
            {
                m_titleLabel.text = data.title;
            }
            if (m_descLabel)
            {
                // The pivot lets each message choose its own text alignment.
                m_descLabel.pivot = data.descPivot;
                m_descLabel.text = data.desc;
            }
        }

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }
}
