// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class PopupUI : MonoBehaviour
{
    public int LowDepth { get { return 0; } }
    public Action onDestoryCallback;
    public static PopupUI ShowPopup(PopupType type, PopupData data, Action okAction = null, Action cancelAction = null) { return null; }
    public virtual void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null) { }
    public virtual void Refresh() { }
    public virtual void HideUI() { }
}
