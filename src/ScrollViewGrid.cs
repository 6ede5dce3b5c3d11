using UnityEngine;

/// <summary>
/// The grid of a scroll view: scrollViewItem is the cell template, cells are its children and a
/// UIGrid on the same object lays them out.
/// </summary>
public class ScrollViewGrid : RHMonoBehaviour
{
    public GameObject scrollViewItem;

    private UIGrid m_grid;

    public void reposition()
    {
        if (m_grid == null)
        {
            m_grid = GetComponent<UIGrid>();
        }
        if (m_grid)
        {
            m_grid.Reposition();
        }
    }
}
