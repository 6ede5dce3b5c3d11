using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Base of every popup. ShowPopup builds the popup from Resources/Popup/&lt;type&gt; above the one on
/// top; each popup's LowDepth is the NGUI depth its own widgets, panels and spines stack on.
/// </summary>
public class PopupUI : MonoBehaviour
{
    public const int BASE_DEPTH = 100;
    public const int DEPTH_STEP = 10;

    /// <summary>
    /// Open popups in the order they were opened; the last is on top.
    /// </summary>
    private static List<PopupUI> s_popups = new List<PopupUI>();

    public static PopupUI Top
    {
        get
        {
            // Popups destroyed without HideUI (e.g. by a scene load) are dropped here.
            s_popups.RemoveAll(popup => !popup);
            return 0 < s_popups.Count ? s_popups[s_popups.Count - 1] : null;
        }
    }

    public int LowDepth { get; protected set; }

    /// <summary>
    /// Runs from OnDestroy, once the popup is really gone.
    /// </summary>
    public Action onDestoryCallback;

    protected Action m_okAction;
    protected Action m_cancelAction;

    public static PopupUI ShowPopup(PopupType type, PopupData data, Action okAction = null, Action cancelAction = null)
    {
        GameObject prefab = ResourcesManager.LoadAsset<GameObject>(AssetManager.AssetBundleType.None, "Popup/" + type);
        if (prefab == null)
        {
            Debug.LogError("No popup prefab: Popup/" + type);
            return null;
        }

        GameObject obj = Instantiate(prefab);
        PopupUI popup = obj.GetComponent<PopupUI>();
        if (popup == null)
        {
            Debug.LogError("No PopupUI on Popup/" + type);
            Destroy(obj);
            return null;
        }

        PopupUI top = Top;
        popup.LowDepth = top ? top.LowDepth + DEPTH_STEP : BASE_DEPTH;

        UIPanel panel = obj.GetComponent<UIPanel>();
        if (panel)
        {
            panel.depth = popup.LowDepth;
            panel.sortingOrder = popup.LowDepth;
        }

        s_popups.Add(popup);
        popup.SetPopupInfo(type, data, okAction, cancelAction);
        return popup;
    }

    public virtual void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        m_okAction = okAction;
        m_cancelAction = cancelAction;
    }

    public virtual void Refresh()
    {
    }

    /// <summary>
    /// Leaves the open list at once, so Top and the next popup's depth skip it; the object itself
    /// goes at the end of the frame.
    /// </summary>
    public virtual void HideUI()
    {
        s_popups.Remove(this);
        Destroy(gameObject);
    }

    public void onClickOk()
    {
        // Closed first, so the action may open another popup on top.
        HideUI();
        if (m_okAction != null)
        {
            m_okAction();
        }
    }

    public void onClickCancel()
    {
        HideUI();
        if (m_cancelAction != null)
        {
            m_cancelAction();
        }
    }

    protected virtual void OnDestroy()
    {
        s_popups.Remove(this);
        if (onDestoryCallback != null)
        {
            onDestoryCallback();
        }
    }
}
