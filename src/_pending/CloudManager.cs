// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CloudManager : SA.Common.Pattern.Singleton<CloudManager>
{
    public enum DataType { Coupon }
    public void SaveData(DataType t, string data, Action<bool, string> cb) { }
    public void LoadData(DataType t, Action<bool, string> cb) { }
}
