/*
 * Displays one cost entry in a UI list: either an inventory entity with a required count, or an
 * amount of gold. Each Show overload switches the gold and material child objects so that only one
 * of them is active, and sets status to Show. Hide deactivates the cell and resets status. The
 * material Show keeps the entity so that a later click can open a weapon popup for MaterialData.
 * Count text uses two format strings that SetNormalString and SetLackString can replace before
 * Show runs.
 */
using UnityEngine;
using System;

public class MaterialCell : RHMonoBehaviour
{
    public enum Status
    {
        Show,
        Hide
    }

    public GameObject m_goldObject;
    public GameObject m_materialObject;
    [Header("Material")]
    public UISprite m_bgSprite;
    public UISprite m_iconSprite;
    public UILabel m_nameLabel;
    public UILabel m_countLabel;
    [Header("Gold")]
    public UILabel m_goldLabel;

    /// <summary>
    /// Entity from the last material Show, read by onClick; the gold Show and Hide leave it
    /// unchanged.
    /// </summary>
    InventoryEntity m_data;

    [HideInInspector]
    public Status status = Status.Hide;

    /// <summary>
    /// Both formats take the current count first and the required count second; the lack format is
    /// used when current is below required.
    /// </summary>
    string m_normalString = "[03f496]{0}[-] / {1}";
    string m_lackString = "[ff0000]{0}[-] / {1}";

    public void Show(InventoryEntity data, int value, bool isShowCurrentValue = true)
    {
        m_data = data;

        // Active state follows the truth value of data, while status is set to Show in either
        // case.
        cacheGameObject.SetActive(data);
        status = Status.Show;

        if (m_goldObject)
        {
            m_goldObject.SetActive(false);
        }
        if (m_materialObject)
        {
            m_materialObject.SetActive(true);
        }

        if (data)
        {
            if (m_bgSprite)
            {
                m_bgSprite.color = data.BgColor;
            }
            if (m_iconSprite)
            {
                m_iconSprite.spriteName = data.IconFileName;
            }
            if (m_nameLabel)
            {
                m_nameLabel.text = data.name;
            }
            if (m_countLabel)
            {
                if (isShowCurrentValue)
                {
                    int currentValue = 0;
                    // Owned count is looked up by id in the manager matching the entity's type;
                    // any other type leaves it at 0.
                    if (data is MaterialData)
                    {
                        currentValue = InventoryManager.Instance.GetMaterialCount(data.id);
                    }
                    else if (data is ItemData)
                    {
                        currentValue = ItemManager.Instance.GetItemCount(data.id);
                    }

                    // Example: 3 owned and 5 required picks the lack format, giving "3 / 5" with
                    // the 3 wrapped in the lack colour tag.
                    m_countLabel.text = string.Format((currentValue < value) ? m_lackString : m_normalString, currentValue, value);
                }
                else
                {
                    m_countLabel.text = string.Format("{0}", value);
                }
            }
        }
    }

    public void Show(int gold, bool lack = false)
    {
        cacheGameObject.SetActive(true);
        status = Status.Show;

        if (m_goldObject)
        {
            m_goldObject.SetActive(true);
        }
        if (m_materialObject)
        {
            m_materialObject.SetActive(false);
        }

        if (m_goldLabel)
        {
            // The tag around the gold amount depends on lack: red when lack is true, white
            // otherwise.
            m_goldLabel.text = string.Format(lack ? "[ff0000]{0}[-]" : "[ffffff]{0}[-]", gold);
        }
    }

    public void Hide()
    {
        cacheGameObject.SetActive(false);
        status = Status.Hide;
    }

    public void SetNormalString(string s)
    {
        m_normalString = s;
    }

    public void SetLackString(string s)
    {
        m_lackString = s;
    }

    public void onClick()
    {
        SoundManager.instance.PlayUISound (SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString (), false);

        Debug.Log("Onclick");
        MaterialData data = m_data as MaterialData;
        if(data)
        {
            // Only the first weapon in the returned list is shown; an empty list opens no popup.
            var weaponList = WeaponTable.GetGainMaterial(data.id);
            if (0 < weaponList.Count)
            {
                WeaponInfoPopupData popupData = new WeaponInfoPopupData(weaponList[0]);
                PopupUI.ShowPopup(PopupType.WeaponInfoPopup, popupData);
            }
        }
    }
}
