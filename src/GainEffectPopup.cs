/*
 * Fills the popup's icon and amount label from a GainEffectPopupData's reward, then lets the base
 * popup keep the ok and cancel actions. Any other payload, or one without a reward, leaves the
 * prefab's widgets unchanged.
 */
using UnityEngine;
using System;

/// <summary>
/// Shows a reward that was just gained: its icon and amount.
/// </summary>
public class GainEffectPopup : PopupUI
{
    public UISprite m_iconSprite;
    public UILabel m_valueLabel;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        GainEffectPopupData data = popupData as GainEffectPopupData;
        if (data && data.rewardResult)
        {
            if (m_iconSprite)
            {
                m_iconSprite.spriteName = Util.GetRewardTypeIconFileName(data.rewardResult.rewardType, data.rewardResult.ID);
            }
            if (m_valueLabel)
            {
                // The amount gets an "x" prefix, e.g. a Value of 500 reads "x500".
                m_valueLabel.text = string.Format("x{0}", data.rewardResult.Value);
            }
        }

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }
}
