// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Potion : InventoryObject { public bool isUse; public new PotionData Data { get { return null; } } public override Dictionary<string, object> GetSaveData() { return null; } }
