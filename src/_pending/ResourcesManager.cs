// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class ResourcesManager { public static T LoadAsset<T>(AssetManager.AssetBundleType type, string path) where T : UnityEngine.Object { return null; } }
