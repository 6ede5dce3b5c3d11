// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class DropEntity : RHEntity
{
    public DropEntity() : base(null) { }
    public int[] BoxOpenMaterials { get; protected set; }
    public float[] BoxOpenMaterialRate { get; protected set; }
    public int[] BoxOpenItems { get; protected set; }
}
