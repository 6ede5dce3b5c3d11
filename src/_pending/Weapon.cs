// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Weapon : InventoryObject
{
    public Weapon(Dictionary<string, object> data) { }
    public Weapon(WeaponData data, int key) { }
    public WeaponData WeaponData { get { return null; } }
    public bool isMaxEnchant { get { return false; } }
    public int Enchant { get { return 0; } }
    public int Attack { get { return 0; } }
    public List<Skill> Skills { get { return null; } }
    public string GetSkillDesc(int i) { return ""; }
    public float GetSkillValue(SkillType t, Lorneren.Operator op) { return 0; }
    public WeaponEnchantResult onEnchant(float rateBonus, int ticketPrice) { return 0; }
    public override Dictionary<string, object> GetSaveData() { return null; }
}
