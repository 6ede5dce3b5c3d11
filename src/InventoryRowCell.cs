using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// One row of SelectWeaponPopup.DEFAULT_COL weapon cells; cells past the row's weapons are hidden.
/// </summary>
public class InventoryRowCell : MonoBehaviour
{
    public InventoryCell[] m_cells;

    public void Show(List<Weapon> weapons, Func<Weapon, bool> isSelected, Action<InventoryCell> onSelect)
    {
        for (int i = 0; i < m_cells.Length; i++)
        {
            Weapon weapon = i < weapons.Count ? weapons[i] : null;
            m_cells[i].Show(weapon, weapon != null && isSelected != null && isSelected(weapon), onSelect);
        }
    }

    public InventoryCell GetCell(int index)
    {
        if (0 <= index && index < m_cells.Length)
        {
            return m_cells[index];
        }
        return null;
    }
}
