// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LevelGaugeUI : MonoBehaviour { public void Max() { } public void Show(int level) { } }
