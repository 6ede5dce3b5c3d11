// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class CommonIndicatorManager { public static void Show() { } public static void Hide(int count) { } }
