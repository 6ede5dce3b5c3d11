/*
 * Popup data holding one description string for a help popup.
 */
using UnityEngine;

public class HelpPopupData : PopupData {

    public string desc = string.Empty;

    public HelpPopupData(string s) {
        desc = s;
    }
}
