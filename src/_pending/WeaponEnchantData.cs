// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class WeaponEnchantData : RHEntity
{
    public WeaponEnchantData() : base(null) { }
    public float EnchantRate; public int EnchantTicketPrice;
    public int GetEnchantPrice(int weaponEnchantPrice) { return 0; }
}
