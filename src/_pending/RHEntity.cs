// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RHEntity : Nullable
{
    public RHEntity(JSONObject data) { }
    public int id { get; protected set; }
    public string name { get; protected set; }
    public string descript { get; protected set; }
    public virtual void Init(JSONObject data) { }
    public virtual void Update(JSONObject data) { }
}
