// Stand-in for NGUI: UIGrid, lays its children out in cells, row by row.
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public int maxPerLine = 0;
	public bool hideInactive = true;

	// Places the children in order from the grid's origin: left to right, then down a row after
	// maxPerLine cells (0 = one row). Inactive children are skipped when hideInactive is set.
	public void Reposition()
	{
		int x = 0;
		int y = 0;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if (hideInactive && !child.gameObject.activeSelf)
				continue;

			child.localPosition = new Vector3(x * cellWidth, -y * cellHeight, child.localPosition.z);

			x++;
			if (0 < maxPerLine && maxPerLine <= x)
			{
				x = 0;
				y++;
			}
		}
	}
}
