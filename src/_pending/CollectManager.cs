// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CollectManager : DH_Singleton<CollectManager>
{
    public Dictionary<int, Weapon> Data;
    public Dictionary<SkillType, Skill> Skills;
    public void CheckWeapon(Weapon w) { }
}
