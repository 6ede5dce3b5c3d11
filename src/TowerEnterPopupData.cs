/*
 * Passes a callback that takes a StageLevel, plus an isNext flag, as popup data; both are stored
 * unchanged.
 */
using UnityEngine;
using System;

public class TowerEnterPopupData : PopupData
{
    public Action<StageLevel> StartCallback;
    public bool isNext;

    public TowerEnterPopupData(Action<StageLevel> startCallback, bool isNext)
    {
        StartCallback = startCallback;
        this.isNext = isNext;
    }
}
