// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AttendanceCell : MonoBehaviour
{
    public void SetDepth(int depth) { }
    public void Show(int day, RewardType type, string iconFileName, int value, bool received) { }
    public void ShowStamp() { }
}
