// Stand-in for NGUI: UITexture, a widget showing a texture.
using UnityEngine;

public class UITexture : UIWidget
{
	Texture m_texture;

	public Texture mainTexture { get { return m_texture; } set { m_texture = value; } }
}
