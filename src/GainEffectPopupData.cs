/*
 * Carries the reward that GainEffectPopup shows, stored exactly as passed.
 */
using UnityEngine;

public class GainEffectPopupData : PopupData
{
    public RewardResult rewardResult;

    public GainEffectPopupData(RewardResult rewardResult)
    {
        this.rewardResult = rewardResult;
    }
}
