/*
 * Show turns the cell's object on or off depending on whether data is present. When data is
 * present, it copies the colour, icon name and name into whichever widgets are assigned.
 */
using UnityEngine;

/// <summary>
/// A small material cell: icon, background colour and name.
/// </summary>
public class SimpleMaterialCell : MonoBehaviour
{
    public UISprite m_bgSprite;
    public UISprite m_iconSprite;
    public UILabel m_nameLabel;

    public void Show(MaterialData data)
    {
        // Absent data hides the cell and leaves the widgets showing their previous values.
        gameObject.SetActive(data);
        if (data)
        {
            if (m_bgSprite)
            {
                m_bgSprite.color = data.BgColor;
            }
            if (m_iconSprite)
            {
                m_iconSprite.spriteName = data.IconFileName;
            }
            if (m_nameLabel)
            {
                m_nameLabel.text = data.name;
            }
        }
    }
}
