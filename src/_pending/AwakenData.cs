// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AwakenData : RHEntity
{
    public AwakenData() : base(null) { }
    public string Model, Skin, Aura; public int Next, RecipeID;
    public int TotalAttack; public float TotalAttackSpeed; public long TotalHP; public float TotalCriticalDamage, TotalCriticalRate;
}
