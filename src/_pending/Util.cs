// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Util
{
    public static string Encrypt(string s) { return s; }
    public static string Decrypt(string s) { return s; }
    public static object Parse<T>(string s) { return default(T); }
    public static float RandFloat(float min, float max) { return min; }
    public static Color hexToColor(string hex) { return default(Color); }
    public static string GetRewardTypeIconFileName(RewardType type, int id) { return ""; }
    public static void SetSpineDepth(Spine.Unity.SkeletonAnimation spine, int depth) { }
    public static void SetUISpriteFileName(UISprite sprite, string fileName) { }
    public static T CreateObject<T>(Transform parent, GameObject prefab) where T : Component { return null; }
}
