/*
 * Draws one weapon's icon and enchant level in a grid slot, toggles its selection marker and
 * reports clicks to the callback the row passed in. Show has to run before clicks do anything,
 * since it stores the weapon and the callback.
 */
using UnityEngine;
using System;

/// <summary>
/// One weapon slot of an inventory row; hidden when it has no weapon.
/// </summary>
public class InventoryCell : MonoBehaviour
{
    public UITexture m_iconTexture;
    public UILabel m_levelLabel;
    public GameObject m_selectObject;

    public Weapon weapon { get; private set; }

    private Action<InventoryCell> m_onSelect;

    public void Show(Weapon weapon, bool selected, Action<InventoryCell> onSelect)
    {
        this.weapon = weapon;
        m_onSelect = onSelect;

        // Uses the weapon's bool conversion, so a null weapon hides the whole slot.
        gameObject.SetActive(weapon);
        if (weapon)
        {
            if (m_iconTexture)
            {
                // The texture path is built from the weapon's row id, e.g. id 3 loads
                // "UITexture/sword/sword_3".
                m_iconTexture.mainTexture = ResourcesManager.LoadAsset<Texture2D>(AssetManager.AssetBundleType.Texture, string.Format("UITexture/sword/sword_{0}", weapon.WeaponData.id));
            }
            if (m_levelLabel)
            {
                // Shows the enchant count, e.g. "LV.5".
                m_levelLabel.text = string.Format("LV.{0}", weapon.Enchant);
            }
        }

        // Runs for empty slots too, so a reused cell never keeps an old highlight.
        if (selected)
        {
            Select();
        }
        else
        {
            Unselect();
        }
    }

    public void Select()
    {
        if (m_selectObject)
        {
            m_selectObject.SetActive(true);
        }
    }

    public void Unselect()
    {
        if (m_selectObject)
        {
            m_selectObject.SetActive(false);
        }
    }

    public void onClick()
    {
        // Clicks on an empty slot are ignored.
        if (weapon && m_onSelect != null)
        {
            m_onSelect(this);
        }
    }
}
