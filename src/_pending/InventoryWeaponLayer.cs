// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class InventoryWeaponLayer : MonoBehaviour { public void Refresh() { } public void RefreshSelectFirstWeapon() { } public void RefreshScrollView() { } }
