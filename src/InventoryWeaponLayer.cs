/*
 * Lists the inventory's weapons through a list view in rows of SelectWeaponPopup.DEFAULT_COL
 * cells, keeps one selected weapon and the cell showing it, and mirrors that weapon in the info
 * panel. The list view calls back for the row count and for each row it draws. Select moves the
 * highlight when a cell is clicked, and onClickEnchant passes the selected weapon and this layer
 * to the enchant popup. The weapon list is read from InventoryManager on every access, so row
 * counts follow the current inventory.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The inventory's weapon tab: the owned weapons in rows, and the selected weapon's info.
/// The enchant popup it opens redraws it after each attempt.
/// </summary>
public class InventoryWeaponLayer : MonoBehaviour
{
    public CUIListView m_listView;
    public WeaponInfoUI m_weaponInfoUI;

    /// <summary>
    /// The selection is held by weapon rather than by position, so it survives reordering;
    /// m_selectCell is only the cell drawing it right now.
    /// </summary>
    private Weapon m_selectWeapon;
    private InventoryCell m_selectCell;

    List<Weapon> weapons { get { return DH_Singleton<InventoryManager>.Instance.Weapons; } }

    void Awake()
    {
        if (m_listView)
        {
            // Hooked up in Awake, before OnEnable's Refresh calls Init, so the first build can
            // already ask for rows.
            m_listView.OnUpdateItem = OnUpdateItem;
            m_listView.OnGetItemCount = OnGetItemCount;
        }
    }

    void OnEnable()
    {
        // A weapon that was sold or destroyed meanwhile gives way to the first one.
        if (m_selectWeapon == null || !weapons.Contains(m_selectWeapon))
        {
            RefreshSelectFirstWeapon();
        }
        Refresh();
    }

    void OnUpdateItem(int index, GameObject go)
    {
        // Takes this row's slice: with 4 columns, row 2 gets indices 8 to 11, and the last row may
        // get fewer.
        List<Weapon> list = new List<Weapon>();
        for (int i = index * SelectWeaponPopup.DEFAULT_COL; i < (index + 1) * SelectWeaponPopup.DEFAULT_COL && i < weapons.Count; i++)
        {
            list.Add(weapons[i]);
        }

        InventoryRowCell row = go.GetComponent<InventoryRowCell>();
        if (row)
        {
            row.Show(list, isSelectWeapon, Select);
            // The selected cell is found again on every row draw, because the list view can reuse
            // row objects for other weapons.
            for (int i = 0; i < list.Count; i++)
            {
                if (isSelectWeapon(list[i]))
                {
                    m_selectCell = row.GetCell(i);
                }
            }
        }
    }

    int OnGetItemCount()
    {
        // Ceiling division: 9 weapons in 4 columns give (9 + 3) / 4 = 3 rows, and no weapons give
        // 0 rows.
        return (weapons.Count + SelectWeaponPopup.DEFAULT_COL - 1) / SelectWeaponPopup.DEFAULT_COL;
    }

    bool isSelectWeapon(Weapon weapon)
    {
        // A null selection matches nothing, not even an empty slot's null weapon.
        return m_selectWeapon != null && weapon == m_selectWeapon;
    }

    public void Select(InventoryCell cell)
    {
        if (m_selectCell)
        {
            m_selectCell.Unselect();
        }
        m_selectCell = cell;
        // A null cell clears m_selectCell but keeps the selected weapon and the info panel as they
        // were.
        if (cell)
        {
            cell.Select();
            m_selectWeapon = cell.weapon;
            if (m_weaponInfoUI)
            {
                m_weaponInfoUI.Show(m_selectWeapon);
            }
        }
    }

    public void Refresh()
    {
        RefreshScrollView();
        if (m_weaponInfoUI)
        {
            m_weaponInfoUI.Show(m_selectWeapon);
        }
    }

    public void RefreshSelectFirstWeapon()
    {
        m_selectWeapon = 0 < weapons.Count ? weapons[0] : null;
        // The old cell is dropped; the next row draw finds the cell of the new selection.
        m_selectCell = null;
        if (m_weaponInfoUI)
        {
            m_weaponInfoUI.Show(m_selectWeapon);
        }
    }

    public void RefreshScrollView()
    {
        if (m_listView)
        {
            m_listView.Init();
        }
    }

    public void onClickEnchant()
    {
        if (m_selectWeapon)
        {
            // Nothing opens while no weapon is selected, e.g. with an empty inventory.
            PopupUI.ShowPopup(PopupType.WeaponEnchantPopup, new WeaponEnchantPopupData(m_selectWeapon, this));
        }
    }
}
