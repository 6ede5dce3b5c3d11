/*
 * Lists inventory weapons usable by a given tower in a scrolled grid, shows details of the
 * selected one, and hands the selection back through the popup data's callback. SetPopupInfo
 * filters the weapons and wires the list view, which then asks OnGetItemCount for rows and
 * OnUpdateItem to draw each row.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Lorneren;

public class SelectWeaponPopupData : PopupData {
	public Action<Weapon> weaponCallback;
	public TowerData towerData;

	public SelectWeaponPopupData(TowerData towerData, Action<Weapon> weaponCallback) {
		this.towerData = towerData;
		this.weaponCallback = weaponCallback;
	}
}

public class SelectWeaponPopup : PopupUI {
	public static int DEFAULT_COL = 7;
	[Header("List View")]
	public CUIListView m_ListView;

	[Header("Info UI")]
	public WeaponInfoUI m_weaponInfoUI;

	private bool init = false;
	private Weapon m_selectWeapon;
	private InventoryCell m_selectCell;

	private SelectWeaponPopupData m_popupData;
	private List<Weapon> m_datas = new List<Weapon>();

	public void OnUpdateItem(int index, GameObject go) {
		//스크롤뷰 아이템을 그림.

		List<Weapon> list = new List<Weapon>();
		// Row index maps to weapons index*7 through index*7+6; with 16 weapons, row 2 gets only
		// indexes 14 and 15.
		for (int i = index * DEFAULT_COL; i < index * DEFAULT_COL + DEFAULT_COL; i++) {
			if (i < m_datas.Count) {
				list.Add(m_datas[i]);
			}
		}
		InventoryRowCell cell = go.GetComponent<InventoryRowCell>();
		if (cell) {
			cell.Show(list, isSelectWeapon, Select);
		}
		// The first drawing of row 0 selects its first cell once; init stops later redraws from
		// resetting the selection.
		if (index == 0 && !init) {
			init = true;
			Select(cell.GetCell(0));
		}
	}

	/// <summary>
	/// The row count: DEFAULT_COL weapons a row, the last row rounded up.
	/// </summary>
	public int OnGetItemCount() {
		return (m_datas.Count + DEFAULT_COL - 1) / DEFAULT_COL;
	}

	private bool isSelectWeapon(Weapon weapon) {
		// Compares by Key, so the highlight follows the weapon when reused cells redraw.
		return m_selectWeapon != null && weapon != null &&
			m_selectWeapon.Key == weapon.Key;
	}

	public void Select(InventoryCell cell) {
		if (m_selectCell) {
			m_selectCell.Unselect();
		}
		m_selectCell = cell;
		if (cell) {
			cell.Select();
			m_selectWeapon = cell.weapon;
			if (m_weaponInfoUI) {
				m_weaponInfoUI.Show(cell.weapon);
			}
		}
	}

	public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null,
		Action cancelAction = null, object param = null) {
		SelectWeaponPopupData data = popupData as SelectWeaponPopupData;
		m_popupData = data;
		if (data != null) {
			if (data.towerData != null) {
				List<WeaponData> validDatas = WeaponTable.GetValidTower(data.towerData.id);
				List<Weapon> weapons = DH_Singleton<InventoryManager>.Instance.Weapons;

				for (int i = 0; i < weapons.Count; i++) {
					for (int j = 0; j < validDatas.Count; j++) {
						// A weapon is kept if its data id matches any valid id for the tower;
						// break stops it being added twice. Inventory order is kept.
						if (weapons[i].WeaponData.id == validDatas[j].id) {
							m_datas.Add(weapons[i]);
							break;
						}
					}
				}
			}

			m_ListView.OnUpdateItem = OnUpdateItem;
			m_ListView.OnGetItemCount = OnGetItemCount;
			m_ListView.Init();
		}

		base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
	}

	public void onClickSelect() {
		Debug.Log("onClickSelect");
		if (m_popupData != null && m_popupData.weaponCallback != null && m_selectWeapon != null) {
			m_popupData.weaponCallback(m_selectWeapon);
		}
		// The popup hides even when nothing is selected or no callback is set.
		HideUI();
	}
}
