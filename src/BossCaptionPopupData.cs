using UnityEngine;
using System;

public class BossCaptionPopupData : PopupData
{
    public TowerData towerData;
    /// <summary>
    /// Runs once, a moment after the caption has been typed out.
    /// </summary>
    public Action finishedCallback;

    public BossCaptionPopupData(TowerData towerData, Action finishedCallback)
    {
        this.towerData = towerData;
        this.finishedCallback = finishedCallback;
    }
}
