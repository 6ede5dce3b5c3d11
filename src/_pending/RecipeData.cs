// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class RecipeData : RHEntity { public RecipeData() : base(null) { } public int PriceGold; public int[] MaterialIDs, MaterialValues, ItemIDs, ItemValues; }
