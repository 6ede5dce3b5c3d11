// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class TimerUI : RHMonoBehaviour
{
    public enum Mode { Real } public enum TextType { HHMMSS }
    public UILabel m_timerLabel;
    public void SetMode(Mode m) { } public void setTextType(TextType t) { } public void setFinishedCallback(Action a) { }
    public void stopTimer() { } public void Reset() { } public void startTimer(float seconds, float interval) { }
}
