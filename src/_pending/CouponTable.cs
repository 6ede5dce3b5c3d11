// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class CouponTable : Lorneren.DataTable { public static CouponData GetData(string code) { return null; } }
