// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class JSONObject
{
    public JSONObject(string json) { }
    public object Get(string key) { return null; }
    public string GetString(string key) { return ""; }
    public int GetInt(string key) { return 0; }
    public float GetFloat(string key) { return 0; }
    public long GetLong(string key) { return 0; }
    public JSONObject GetJSONObject(string key) { return null; }
}
