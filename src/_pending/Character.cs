// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Character : Nullable
{
    public AwakenData AwakenData;
    public int Attack; public float AttackSpeed; public long HP; public float CriticalDamage; public float CriticalRate;
    public int AttackEnchant, AttackSpeedEnchant, HPEnchant, CriticalDamageEnchant, CriticalRateEnchant;
}
