// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class dhToggleButtonsB : MonoBehaviour { public Action<int> OnChange; public void SetSelectIndex(int i) { } }
