/*
 * Bundles a ShopData with an Action, both stored as given, for handing to a popup.
 */
using UnityEngine;
using System;

public class ShopInfoPopupData : PopupData
{
    public ShopData shopData { get; protected set; }
    public Action FinishedCallback;

    public ShopInfoPopupData(ShopData data, Action callback)
    {
        shopData = data;
        FinishedCallback = callback;
    }
}
