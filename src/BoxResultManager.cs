/*
 * Plays a reward effect that flies from a box position to the UI element matching the reward type.
 * Show first picks the target ScaleObject. It then asks getCacheObject for a pooled
 * BoxResultObject, which reuses any object whose status is Hide or else creates a new one under
 * m_parent from the m_itemObject prefab.
 */
using UnityEngine;
using System.Collections.Generic;

public class BoxResultManager : UI_Singleton<BoxResultManager> {

    public Transform[]                          m_boxTransforms;
    public Transform                            m_parent;
    public ScaleObject                          m_goldScaleObject;
    public ScaleObject                          m_cachScaleObject;
    public ScaleObject                          m_towerTicketScaleObject;
    public ScaleObject                          m_inventoryScaleObject;
    public ScaleObject[]                        m_potionScaleObjects;

    public GameObject                          m_itemObject;

    List<BoxResultObject>                       m_objects = new List<BoxResultObject>();

    public void Show(RewardType type, BoxType boxType, int id)
    {
        Debug.Log(type);

        ScaleObject scaleObject = null;

        if (type == RewardType.Gold) {
            scaleObject = m_goldScaleObject;
        } else if (type == RewardType.Diamond) {
            scaleObject = m_cachScaleObject;
        } else if (type == RewardType.Potion) {
            // Potion ids start at 1, so id 1 uses m_potionScaleObjects[0] and id 3 uses index 2.
            scaleObject = m_potionScaleObjects[id-1];
        } else if (type == RewardType.Item) {
            // Items and materials both fly to the same inventory target.
            scaleObject = m_inventoryScaleObject;
        } else if (type == RewardType.Material) {
            scaleObject = m_inventoryScaleObject;
        } else if(type == RewardType.TowerTicket) {
            scaleObject = m_towerTicketScaleObject;
        }

        BoxResultObject bo = getCacheObject();
        // A reward type with no branch above leaves scaleObject null, so nothing plays, although a
        // pooled object has already been fetched or created.
        if (bo && scaleObject) {
            // The BoxType value is used as an index into m_boxTransforms, so the array must be
            // ordered like BoxType.
            bo.Show(type, m_boxTransforms[(int)boxType].position, scaleObject.cacheTransform.position, id, scaleObject);
        }
    }

    private BoxResultObject getCacheObject()
    {
        for (int i = 0; i < m_objects.Count;i++) {
            if(m_objects[i].status == BoxResultObject.Status.Hide)
            {
                return m_objects[i];
            }
        }

        BoxResultObject bo = Util.CreateObject<BoxResultObject>(m_parent, m_itemObject);
        if (bo)
        {
            // Only an object that was created successfully joins the pool. A null result is still
            // returned to Show, which then skips it.
            m_objects.Add(bo);
        }
        return bo;
    }

}
