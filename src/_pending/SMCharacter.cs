// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SMCharacter : Character
{
    public Weapon equipWeapon;
    public void EquipWeapon(Weapon w, bool b) { }
}
