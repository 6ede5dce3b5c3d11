/*
 * Coupon entry popup that sends the typed code to the coupon manager and shows the result as a
 * warning message popup.
 */
using UnityEngine;

public class CouponPopup : PopupUI {

    public UIInput	m_input;

    /// <summary>
    /// Cleared while a coupon request is pending, so repeated clicks send nothing until the
    /// callback runs.
    /// </summary>
    private bool validSubmit	= true;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, System.Action okAction = null, System.Action cancelAction = null, object param = null) {
        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    public void onClick() {
        Debug.Log("onClick");
        // Empty input is ignored.
        if (m_input && validSubmit && 0 < m_input.value.Length) {
            validSubmit = false;
            DH_Singleton<CouponManager>.Instance.Use(m_input.value, (CouponResult result) => {
                validSubmit = true;
                // Only the listed results show a message, whose text is looked up by the enum
                // name; any other result shows nothing.
                switch (result) {
                    case CouponResult.CouponSuccess:
                    case CouponResult.CouponSuccessAlready:
                    case CouponResult.CouponErrorNumber:
                    case CouponResult.CouponErrorDate:
                    case CouponResult.PleaseCheckInternet:
                        CommonMessagePopupData messagePopupData = new CommonMessagePopupData("WARNING", LangPack.Get(result.ToString()));
                         ShowPopup(PopupType.CommonMessagePopup, messagePopupData);
                        break;
                }
            });
        }
    }
}
