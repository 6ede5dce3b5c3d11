/// <summary>
/// Each name is also the popup's prefab under Resources/Popup.
/// </summary>
public enum PopupType
{
    CommonMessagePopup,
    HelpPopup,
    GainEffectPopup,
    ShopPopup,
    ShopInducePopup,
    CommonIndicatorPopup,
    AttendancePopup,
    RoulettePopup,
    CouponPopup,
    WeaponEnchantPopup,
    WeaponInfoPopup,
    SelectWeaponPopup,
    TowerResultPopup,
    BossCaptionPopup,
    TutoriaButtonGuidePopup,
    HelpBookPopup,
    AchievementPopup,
    BuffListPopup,
}
