// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum SoundType { bgm, effect }
    public enum effectSoundName { btn_main, use_item }
    public static SoundManager instance { get { return null; } }
    public void PlaySound(SoundType type, string name, bool loop = false) { }
    public void PlayUISound(SoundType type, string name, bool loop = false) { }
    public void PlayBgm(SoundType type, string name) { }
}
