// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AchievementManager : DH_Singleton<AchievementManager>
{
    public bool IsRewardAchievement() { return false; }
    public bool isMakeWeapon(int id) { return false; }
    public void MakeWeaponRecord(int id) { }
    public void AddAchievementValue(AchievementType t, int v, int sub) { }
}
