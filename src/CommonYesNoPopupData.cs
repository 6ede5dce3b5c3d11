/*
 * Popup data carrying a description and the two button texts for a yes/no popup, fixed at
 * construction.
 */
using UnityEngine;

public class CommonYesNoPopupData : PopupData {

    public string desc { get; protected set; }
    public string yes { get; protected set; }
    public string no { get; protected set; }

    public CommonYesNoPopupData(string desc, string yes, string no) {
        this.desc = desc;
        this.yes = yes;
        this.no = no;
    }
}
