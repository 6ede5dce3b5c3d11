// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponEnchantTable : Lorneren.DataTable
{
    public static WeaponEnchantData GetData(int level) { return null; }
    public static int GetMaterialCount(int slot, int level, int baseCount) { return 0; }
    public static int GetItemCount(int slot, int level, int baseCount) { return 0; }
}
