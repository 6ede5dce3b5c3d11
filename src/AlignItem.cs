/*
 * Reports the on-screen width and height of one element for AlignTools, which reads Width and
 * Height while laying out its active items and writes itself into alignTools. Type picks which
 * component supplies the raw size. FixedSize acts as a lower bound for every type and is the only
 * source for Fixed. The result is then multiplied by the element's local scale. IsActive exposes
 * activeSelf, which AlignTools uses to skip hidden items.
 */
using UnityEngine;

public class AlignItem : MonoBehaviour
{
    /// <summary>
    /// 체크 대상 타입 
    /// </summary>
    public enum ItemType 
    {
        Sprite = 0,       
        Label = 1,        
        Collider = 2,     
        SpriteTable = 3, 
        Texture = 4,     
        Fixed = 5,

        SpriteRenderer = 6,

        /// <summary>
        /// Width and Height have no case for this value, so an item of this type measures as
        /// FixedSize times scale.
        /// </summary>
        totalCheckType = 7,
    }

    /// <summary>
    /// 체크할 타입
    /// </summary>
    public ItemType Type;

    /// <summary>
    /// 체크용 고정 크기.
    /// </summary>
    public Vector2 FixedSize = Vector2.zero;

    /// <summary>
    /// AlignTools assigns this on every alignment pass, for inactive items as well as active ones.
    /// </summary>
    public AlignTools alignTools;

    /// <summary>
    /// 기준 콜라이더
    /// </summary>
    private Collider m_collider;

    /// <summary>
    /// 기준 콜라이더
    /// </summary>
    public Collider colliderCached
    {
        get
        {
            // Uses Unity's object truth test, so a destroyed collider is looked up again. The
            // result is null when the object has no Collider.
            if (!m_collider)
            {
                m_collider = GetComponent<Collider>();
            }
            return m_collider;
        }
    }
    
    /// <summary>
    /// 캐쉬된 Transform.
    /// </summary>
    private Transform m_cachedTransform;
    /// <summary>
    /// 캐쉬된 Transform.
    /// </summary>
    public Transform cachedTransform
    {
        get
        {
            if (m_cachedTransform == null)
            {
                m_cachedTransform = transform;
            }
            return m_cachedTransform;
        }
        set
        {
            // AlignTools moves items through this property, so assigning another Transform changes
            // what gets placed. A null value falls back to this object's own transform on the next
            // read.
            m_cachedTransform = value;
        }
    }

    /// <summary>
    /// 활성화 상태 반환 및 처리.
    /// </summary>
    public bool IsActive
    {
        get
        {
            // Uses activeSelf, so an item whose parent is inactive still counts as active for
            // alignment.
            return gameObject.activeSelf;
        }
        set
        {
            gameObject.SetActive(value);
        }
    }
    
    /// <summary>
    /// 넓이 반환
    /// </summary>
    public float Width
    {
        get
        {
            float tmp = 0;
            switch (Type)
            {
                case ItemType.Collider:
                    // Each case assumes the matching component is present. If it is missing,
                    // reading its size throws.
                    tmp = gameObject.GetComponent<BoxCollider2D>().size.x;
                    break;
                //leading 관련 체크    
                case ItemType.Label:
                    tmp = gameObject.GetComponent<UILabel>().printedSize.x;
                    break;
                //scale 관련 체크  
                case ItemType.Sprite:
                    tmp = gameObject.GetComponent<UISprite>().width;
                    break;
                //버튼 스케일  
                case ItemType.SpriteTable:
                    tmp = gameObject.GetComponent<SpriteTable>().TotalWidth;
                    break;
                //scale 관련 체크  
                case ItemType.Texture:
                    tmp = gameObject.GetComponent<UITexture>().width;
                    break;
                case ItemType.Fixed:
                    tmp = FixedSize.x;
                    break;
                case ItemType.SpriteRenderer:
                    SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
                    if (sprite && sprite.sprite && sprite.sprite.texture)
                    {
                        // The texture's pixel size is divided by 100, so a 256-pixel-wide texture
                        // gives 2.56 before the floor and the scale are applied.
                        tmp = sprite.sprite.texture.width / 100f;
                    }
                    break;
            }
            // FixedSize is a floor. For example, a label printed 40 wide with FixedSize.x 60 and
            // scale 0.5 gives max(40, 60) = 60, then 60 × 0.5 = 30.
            tmp = Mathf.Max(tmp, FixedSize.x);
            tmp *= transform.localScale.x;
            return tmp;
        }
    }

    /// <summary>
    /// 높이 반환
    /// </summary>
    public float Height
    {
        get
        {
            float tmp = 0;
            // There is no SpriteTable case here, so a SpriteTable item's height comes only from
            // FixedSize.y.
            switch (Type)
            {
                case ItemType.Collider:
                    tmp = gameObject.GetComponent<BoxCollider2D>().size.y;
                    break;
                case ItemType.Label:
                    tmp = GetComponent<UILabel>().printedSize.y;
                    break;
                case ItemType.Sprite:
                    tmp = GetComponent<UISprite>().height;
                    break;
                //scale 관련 체크  
                case ItemType.Texture:
                    tmp = gameObject.GetComponent<UITexture>().height;
                    break;
                case ItemType.Fixed:
                    tmp = FixedSize.y;
                    break;
                case ItemType.SpriteRenderer:
                    SpriteRenderer sprite = gameObject.GetComponent<SpriteRenderer>();
                    if (sprite && sprite.sprite && sprite.sprite.texture)
                    {
                        tmp = sprite.sprite.texture.height / 100f;
                    }
                    break;
            }
            // Same floor-then-scale rule as Width, using the y components.
            tmp = Mathf.Max(tmp, FixedSize.y);
            tmp *= transform.localScale.y;
            return tmp;
        }                
    }  
}
