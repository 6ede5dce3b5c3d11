/*
 * Walks the player through a sequence of highlighted buttons, one TutorialButtonObject per step,
 * each shown with a localized text. Taps on the empty area drive it: each tap shows the current
 * step, and that step's completion callback advances the index and pre-shows the next object. Once
 * the index passes the last object, the next tap hides the popup and calls the finished callback
 * from the popup data.
 */
using UnityEngine;
using System;
using SA.Common.Pattern;

public class TutoriaButtonGuidePopupData : PopupData
{
    public System.Action finishedCallback;
    public TutoriaButtonGuidePopupData(Action finishedCallback)
    {
        this.finishedCallback = finishedCallback;
    }
}

public class TutoriaButtonGuidePopup : PopupUI
{
    public TutorialButtonObject[] m_objects;

    int m_index;
    bool isComplete;
    Action finishedCallback;

    /// <summary>
    /// Lets only one step run at a time; cleared when a step starts and set again in that step's
    /// completion callback.
    /// </summary>
    bool valid = true;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        var tutorialButtonPopupData = popupData as TutoriaButtonGuidePopupData;
        if(tutorialButtonPopupData != null)
        {
            finishedCallback = tutorialButtonPopupData.finishedCallback;
        }

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    void show()
    {
        if(valid)
        {
            if(m_index < m_objects.Length)
            {
                valid = false;
                // The text key is 1-based, so index 0 uses TutorialButton_1.
                m_objects[m_index].Show(LangPack.Get(string.Format("TutorialButton_{0}", (m_index + 1))), ()=>{
                    m_index++;
                    valid = true;
                    if(m_index < m_objects.Length)
                    {
                        // The next object is shown here without text; its text arrives on the
                        // following tap through show().
                        m_objects[m_index].Show();
                    }
                });
            }
            else
            {
                valid = false;
                isComplete = true;
            }
        }
    }

    #region event
    public void onClickEmpty()
    {
        SoundManager.instance.PlaySound(SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString());

        if(m_index >= m_objects.Length)
        {
            HideUI();
            Debug.Log("Complete");

            if(finishedCallback != null)
            {
                finishedCallback();
            }
        }
        else
        {
            show();
        }

    }

    #endregion
}
