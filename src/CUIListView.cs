using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// A list of rows made from m_itemTemplate under m_grid. Init asks OnGetItemCount for the number
/// of rows, reuses the rows it made before, makes the missing ones, hides the extra ones and has
/// OnUpdateItem draw each row.
/// </summary>
public class CUIListView : MonoBehaviour
{
    public GameObject m_itemTemplate;
    public UIGrid m_grid;

    public Action<int, GameObject> OnUpdateItem;
    public Func<int> OnGetItemCount;

    private List<GameObject> m_items = new List<GameObject>();

    public void Init()
    {
        int count = OnGetItemCount != null ? OnGetItemCount() : 0;

        for (int i = 0; i < count; i++)
        {
            GameObject item;
            if (i < m_items.Count)
            {
                item = m_items[i];
            }
            else
            {
                item = Instantiate(m_itemTemplate);
                item.transform.parent = m_grid ? m_grid.transform : transform;
                item.transform.localScale = Vector3.one;
                m_items.Add(item);
            }
            item.SetActive(true);

            if (OnUpdateItem != null)
            {
                OnUpdateItem(i, item);
            }
        }

        for (int i = count; i < m_items.Count; i++)
        {
            m_items[i].SetActive(false);
        }

        if (m_grid)
        {
            m_grid.Reposition();
        }
    }
}
