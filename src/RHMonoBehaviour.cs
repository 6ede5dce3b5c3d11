using UnityEngine;

/// <summary>
/// MonoBehaviour that looks up its own GameObject and Transform once and keeps them.
/// </summary>
public class RHMonoBehaviour : MonoBehaviour
{
    private GameObject m_cacheGameObject;
    private Transform m_cacheTransform;

    public GameObject cacheGameObject
    {
        get
        {
            if (m_cacheGameObject == null)
            {
                m_cacheGameObject = gameObject;
            }
            return m_cacheGameObject;
        }
    }

    public Transform cacheTransform
    {
        get
        {
            if (m_cacheTransform == null)
            {
                m_cacheTransform = transform;
            }
            return m_cacheTransform;
        }
    }
}
