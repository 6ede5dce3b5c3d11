// Stand-in for NGUI: UIPanel, the container that orders widgets (depth, sorting order, alpha).
using UnityEngine;

public class UIPanel : UIRect
{
	int m_depth = 0;
	int m_sortingOrder = 0;
	float m_alpha = 1f;

	public int depth { get { return m_depth; } set { m_depth = value; } }

	public int sortingOrder { get { return m_sortingOrder; } set { m_sortingOrder = value; } }

	public override float alpha { get { return m_alpha; } set { m_alpha = System.Math.Clamp(value, 0f, 1f); } }
}
