// Stand-in for NGUI: UIWidget, a sized, coloured, depth-ordered UI element (nothing is drawn).
using UnityEngine;

public class UIWidget : UIRect
{
	public enum Pivot { TopLeft, Top, TopRight, Left, Center, Right, BottomLeft, Bottom, BottomRight }

	protected int m_width = 100;
	protected int m_height = 100;
	protected Color m_color = Color.white;
	protected int m_depth = 0;
	protected Pivot m_pivot = Pivot.Center;

	public int width { get { return m_width; } set { m_width = value; } }

	public int height { get { return m_height; } set { m_height = value; } }

	public Color color { get { return m_color; } set { m_color = value; } }

	public override float alpha { get { return m_color.a; } set { m_color.a = value; } }

	public int depth { get { return m_depth; } set { m_depth = value; } }

	public Pivot pivot { get { return m_pivot; } set { m_pivot = value; } }

	// Snaps the widget to whole pixels; without an atlas there is no source size to take.
	public virtual void MakePixelPerfect()
	{
		Vector3 p = cachedTransform.localPosition;
		cachedTransform.localPosition = new Vector3((float)System.Math.Round(p.x), (float)System.Math.Round(p.y), p.z);
	}
}
