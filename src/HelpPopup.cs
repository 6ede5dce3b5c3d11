/*
 * Puts a HelpPopupData's desc text into the one label, then lets the base popup keep the ok and
 * cancel actions.
 */
using UnityEngine;
using System;

public class HelpPopup : PopupUI
{
    public UILabel m_descLabel;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        // Any other payload, or none, leaves the label unchanged.
        HelpPopupData data = popupData as HelpPopupData;
        if (data && m_descLabel)
        {
            m_descLabel.text = data.desc;
        }

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }
}
