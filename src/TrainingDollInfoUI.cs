using UnityEngine;

/// <summary>
/// The unit whose drops give a weapon's materials: its name and stats, its spine drawn at the
/// given depth. Hidden when there is no unit.
/// </summary>
public class TrainingDollInfoUI : MonoBehaviour
{
    public SimpleStatusUI m_statusUI;
    public Spine.Unity.SkeletonAnimation m_spine;

    public void Show(UnitData unitData, int depth)
    {
        gameObject.SetActive(unitData);
        if (unitData)
        {
            if (m_statusUI)
            {
                m_statusUI.Show(unitData);
            }
            Util.SetSpineDepth(m_spine, depth);
        }
    }
}
