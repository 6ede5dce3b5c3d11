// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class InventoryObject : Nullable
{
    protected InventoryEntity m_data;
    public InventoryEntity Data { get { return m_data; } }
    public int Count { get; protected set; }
    public int Key { get; protected set; }
    public void SetKey(int key) { Key = key; }
    public void Add(int value) { Count += value; }
    public abstract Dictionary<string, object> GetSaveData();
}
