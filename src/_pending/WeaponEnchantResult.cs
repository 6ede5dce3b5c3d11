// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public enum WeaponEnchantResult { Succeed = 0, Fail = 1, Destroy = 2, LackMaterial = 10, LackWealth = 11 }
