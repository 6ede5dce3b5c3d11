/*
 * Claims the current attendance reward as the popup opens and fills one cell for each reward in
 * the attendance pool. When the width tween finishes, the layer is revealed. Half a second later,
 * the stamp lands on the cell at the pre-claim reward index.
 */
using UnityEngine;

public class AttendancePopup : PopupUI
{
    public GameObject m_layer;

    public AttendanceCell[] m_cells;

    private AttendanceCell m_selectCell;
    public void finishedTweenWidth()
    {
        Invoke("showLayer", 0.0f);
    }
    void showLayer()
    {
        if (m_layer)
        {
            m_layer.SetActive(true);
        }

        Invoke("showStamp", 0.5f);
    }
    public override void SetPopupInfo(PopupType popupType, PopupData popupData, System.Action okAction = null, System.Action cancelAction = null, object param = null)
    {
        // This is read before GetReward runs, so the cells below use the index as it was before
        // this claim.
        var rewardIndex = DH_Singleton<AttendanceManager>.Instance.RewardIndex;
        DH_Singleton<AttendanceManager>.Instance.GetReward();

        var data = RewardPoolTable.GetData(AttendanceManager.ATTENDANCE_REWARD_POOL_ID);
        if (data)
        {
            for (int i = 0; i < data.RewardTypes.Length; i++)
            {
                m_cells[i].SetDepth(LowDepth + 1 + i);
                // Cells before rewardIndex get true for the last argument. With rewardIndex 2,
                // cells 0 and 1 get true, and cell 2 is kept as the one that gets the stamp.
                m_cells[i].Show(i + 1, data.RewardTypes[i], Util.GetRewardTypeIconFileName(data.RewardTypes[i], data.RewardIds[i]), data.RewardValues[i], rewardIndex > i);

                if (rewardIndex == i)
                {
                    m_selectCell = m_cells[i];
                }
            }
        }

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    void showStamp()
    {
        if(m_selectCell)
        {
            m_selectCell.ShowStamp();
        }
    }

    public void onClick()
    {
        
    }
}
