// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponTable : Lorneren.DataTable
{
    public static List<WeaponData> GetGainMaterial(int materialId) { return null; }
    public static List<WeaponData> GetValidTower(int towerId) { return null; }
}
