/*
 * Wraps a TutorialData so it can be passed to a popup as its PopupData.
 */
using UnityEngine;
using SA.Common.Pattern;

public class TutorialTouchGuidePopupData : PopupData
{
    public TutorialData tutorialData;
    public TutorialTouchGuidePopupData(TutorialData data)
    {
        this.tutorialData = data;
    }
}
