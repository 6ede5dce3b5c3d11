// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class AbstractParallaxNode : MonoBehaviour
{
    public abstract void Init(Rect rect);
    public abstract void Play(Lorneren.Direction direction, float speedScale);
    public abstract void Stop();
}
