/*
 * Shows a weapon's details together with materials dropped by related monsters. SetPopupInfo fills
 * the weapon panel and shows the unit found by the weapon's AppearMonster id in the training-doll
 * panel. It lists that unit's box-open materials in m_cells, then the Hell-level tower monster's
 * and boss's materials in m_towerCells.
 */
using UnityEngine;
using System;

public class WeaponInfoPopupData : PopupData
{
    public WeaponData Data;

    public WeaponInfoPopupData( WeaponData data )
    {
        Data = data;
    }
}

public class WeaponInfoPopup : PopupUI
{
    public WeaponInfoUI m_weaponInfoUI;
    public TrainingDollInfoUI m_trainingDollInfoUI;
    public SimpleMaterialCell[] m_cells;
    public SimpleMaterialCell[] m_towerCells;

    /// <summary>
    /// Next free slot in m_cells; m_towerCellIndex plays the same role for m_towerCells.
    /// </summary>
    int cellIndex;
    int m_towerCellIndex = 0;

    public override void SetPopupInfo( PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null )
    {
        WeaponInfoPopupData d = popupData as WeaponInfoPopupData;
        if ( d != null )
        {
            // Weapon
            if ( m_weaponInfoUI )
            {
                m_weaponInfoUI.Show( d.Data );
            }
            // Unit
            UnitData unitData = UnitTable.GetData( d.Data.AppearMonster );
            if ( m_trainingDollInfoUI )
            {
                m_trainingDollInfoUI.Show( unitData, LowDepth + 1 );
            }
            // Both fills restart from the first cell on each call.
            cellIndex = 0;
            m_towerCellIndex = 0;
            if ( unitData != null )
            {
                showMaterialCell( unitData );
            }
            // Tower
            TowerData tData = TowerTable.GetData( d.Data.TowerID );
            if ( tData != null )
            {
                UnitData monsterUnitData = tData.GetMonster( StageLevel.Hell );
                if ( monsterUnitData != null )
                {
                    showTowerMaterialCell( monsterUnitData );
                }

                // The boss's materials continue from the index where the monster's left off, so
                // the two share m_towerCells.
                UnitData bossUnitData = tData.GetBoss( StageLevel.Hell );
                if ( bossUnitData != null )
                {
                    showTowerMaterialCell( bossUnitData );
                }
            }
        }

        base.SetPopupInfo( popupType, popupData, okAction, cancelAction, param );
    }

    /// <summary>
    /// Fills m_cells in order from cellIndex. Ids with no material data are skipped without using a
    /// slot, and filling stops once the array is full; e.g. 3 cells and 5 valid ids show only the
    /// first 3.
    /// </summary>
    void showMaterialCell( UnitData unitData )
    {
        if ( unitData.BoxOpenMaterials != null )
        {
            for ( int i = 0; i < unitData.BoxOpenMaterials.Length; i++ )
            {
                if ( m_cells.Length <= cellIndex )
                {
                    break;
                }
                MaterialData materialData = MaterialTable.GetData( unitData.BoxOpenMaterials[i] );
                if ( materialData )
                {
                    m_cells[cellIndex].Show( materialData );
                    cellIndex++;
                }
            }
        }
    }

    /// <summary>
    /// Same fill for m_towerCells, with m_towerCellIndex advancing across successive calls.
    /// </summary>
    void showTowerMaterialCell( UnitData unitData )
    {
        if ( unitData.BoxOpenMaterials != null )
        {
            for ( int i = 0; i < unitData.BoxOpenMaterials.Length; i++ )
            {
                if ( m_towerCells.Length <= m_towerCellIndex )
                {
                    break;
                }
                MaterialData materialData = MaterialTable.GetData( unitData.BoxOpenMaterials[i] );
                if ( materialData )
                {
                    m_towerCells[m_towerCellIndex].Show( materialData );
                    m_towerCellIndex++;
                }
            }
        }
    }
}
