/*
 * Popup data holding a title and description for a message popup, plus where the description text
 * is anchored, centered by default.
 */
using UnityEngine;

public class CommonMessagePopupData : PopupData {

    public string title { get; protected set; }
    public string desc { get; protected set; }
    public UIWidget.Pivot descPivot = UIWidget.Pivot.Center;

    public CommonMessagePopupData(string title, string desc, UIWidget.Pivot pivot = UIWidget.Pivot.Center) {
        this.title = title;
        this.desc = desc;
        descPivot = pivot;
    }
}
