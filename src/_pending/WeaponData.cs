// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponData : InventoryEntity
{
    public int RecipeID, AppearMonster, TowerID, MinAttack, MaxAttack, EnchantPrice;
    public string IgaworkFirstMake;
    public int[] EnchantMaterialIDs, EnchantMaterialCounts, EnchantItemIDs, EnchantItemValues;
    public float EnchantRate; public bool Indestructible;
    public string GetCollectBuffDesc() { return ""; } public string Get20EnchantBuffDesc() { return ""; }
}
