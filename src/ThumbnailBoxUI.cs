/*
 * Keeps box thumbnail cells current. Start subscribes to the user's box-change callback so that
 * only cells whose BoxID matches are refreshed, while Refresh updates every cell.
 */
using UnityEngine;

public class ThumbnailBoxUI : UI_Singleton<ThumbnailBoxUI>
{
	public ThumbnailBoxCell[] m_cells;

	// Use this for initialization
	void Start ()
	{
		// Assignment replaces any handler already set on OnChangeBox.
		SMUser.Instance.OnChangeBox = (id) =>
		{
			if(m_cells != null ) {
				for(var i=0; i<m_cells.Length; i++) {
					if(m_cells[i].BoxID == id) {
						m_cells[i].Refresh();
					}
				}
			}
		};
	}

	public override void Refresh ()
	{
		base.Refresh ();

		if(m_cells != null ) {
			for(var i=0; i<m_cells.Length; i++) {
				m_cells[i].Refresh();
			}
		}
	}
}
