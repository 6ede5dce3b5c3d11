/*
 * Fills a scroll grid with buff lines: one for each collected weapon, a second for each one at max
 * enchant, then one for each skill of the equipped character's weapon. Each line is a clone of the
 * grid's template cell. The grid is repositioned once, after all the cells exist.
 */
using UnityEngine;

public class BuffListPopup : PopupUI
{
    public ScrollViewGrid m_grid;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, System.Action okAction = null, System.Action cancelAction = null, object param = null)
    {
		foreach ( var pair in DH_Singleton<CollectManager>.Instance.Data)
        {
            if (pair.Value)
            {
                var cell = createBuffListCell();
                if (cell)
                {
                    // The LangPack format receives the weapon name and its collect buff
                    // description as arguments 0 and 1.
                    cell.Show(string.Format(LangPack.Get("BuffListCellCollect"), pair.Value.Data.name, pair.Value.WeaponData.GetCollectBuffDesc()));
                }
            }
            
            // Unlike the check above, this reads pair.Value without a null check, so a null
            // entry here would throw.
            if( pair.Value.isMaxEnchant)
            {
                var cell = createBuffListCell();
                if (cell)
                {
                    cell.Show(string.Format(LangPack.Get("BuffListCell20Enchant"), pair.Value.Data.name, pair.Value.WeaponData.Get20EnchantBuffDesc()));
                }
            }
        }

        if (SMUser.Instance.EquipCharacter && SMUser.Instance.EquipCharacter.equipWeapon)
        {
            if (0 < SMUser.Instance.EquipCharacter.equipWeapon.Skills.Count)
            {
                for (int i = 0; i < SMUser.Instance.EquipCharacter.equipWeapon.Skills.Count; i++)
                {
                    var cell = createBuffListCell();
                    if (cell)
                    {
                        // Wraps the skill text in an NGUI colour tag, where [-] ends the colour.
                        const string BUFF_SKILL_DESC_FORMAT = "{0} - [00b5feff] {1}[-]";
                        cell.Show(string.Format(BUFF_SKILL_DESC_FORMAT, SMUser.Instance.EquipCharacter.equipWeapon.Data.name, SMUser.Instance.EquipCharacter.equipWeapon.GetSkillDesc(i)));
                    }
                }
            }
        }
        
		if (m_grid)
		{
			m_grid.reposition();
		}

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    /// <summary>
    /// Returns null when there is no grid or template, or when the clone has no BuffListCell.
    /// </summary>
    BuffListCell createBuffListCell()
    {
        if(m_grid && m_grid.scrollViewItem)
        {
            var obj = Instantiate(m_grid.scrollViewItem);
            var cell = obj.GetComponent<BuffListCell>();
            if(cell)
            {
                cell.cacheTransform.parent = m_grid.cacheTransform;
                // Reparenting keeps the world scale, so the local scale is reset to one to match
                // the grid.
                cell.cacheTransform.localScale = Vector3.one;
                return cell;
            }
        }
        return null;
    }
}
