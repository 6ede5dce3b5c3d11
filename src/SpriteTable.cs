using UnityEngine;

/// <summary>
/// A row of sprites laid out as one item.
/// </summary>
public class SpriteTable : MonoBehaviour
{
    /// <summary>
    /// The widths of the active child sprites added together.
    /// </summary>
    public float TotalWidth
    {
        get
        {
            float total = 0;
            for (int i = 0; i < transform.childCount; i++)
            {
                Transform child = transform.GetChild(i);
                if (child.gameObject.activeSelf)
                {
                    UISprite sprite = child.GetComponent<UISprite>();
                    if (sprite)
                    {
                        total += sprite.width;
                    }
                }
            }
            return total;
        }
    }
}
