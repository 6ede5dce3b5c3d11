using UnityEngine;

/// <summary>
/// The HUD count of the boxes of one kind (BoxID: the BoxData id) the player holds.
/// </summary>
public class ThumbnailBoxCell : MonoBehaviour
{
    public int BoxID;
    public UILabel m_countLabel;

    public void Refresh()
    {
        int count = 0;
        foreach (Box box in SMUser.Instance.Boxes)
        {
            if (box.Data && box.Data.id == BoxID)
            {
                count++;
            }
        }

        if (m_countLabel)
        {
            m_countLabel.text = string.Format("{0}", count);
        }
    }
}
