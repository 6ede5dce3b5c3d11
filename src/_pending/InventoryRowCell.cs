// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class InventoryRowCell : MonoBehaviour
{
    public void Show(List<Weapon> weapons, Func<Weapon, bool> isSelected, Action<InventoryCell> onSelect) { }
    public InventoryCell GetCell(int i) { return null; }
}
