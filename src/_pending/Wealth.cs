// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class Wealth : DH_Singleton<Wealth>
{
    public int Gold { get { return 0; } }
    public int Cash { get { return 0; } }
    public void AddGold(int v) { } public void UseGold(int v) { } public void AddCash(int v) { }
}
