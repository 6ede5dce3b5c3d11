/*
 * Carries one ShopPopup.ShopTabMenu value as popup data for the shop popup.
 */
using UnityEngine;

public class ShopPopupData : PopupData
{
    public ShopPopup.ShopTabMenu TabMenu;

    public ShopPopupData(ShopPopup.ShopTabMenu tab)
    {
        TabMenu = tab;
    }
}
