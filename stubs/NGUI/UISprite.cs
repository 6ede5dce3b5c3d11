// Stand-in for NGUI: UISprite, a widget showing a sprite of an atlas by name (no atlas here).
using UnityEngine;

public class UISprite : UIWidget
{
	string m_spriteName = "";

	public string spriteName { get { return m_spriteName; } set { m_spriteName = value; } }
}
