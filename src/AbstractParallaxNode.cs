using UnityEngine;

/// <summary>
/// One scrolling background layer driven by SMParallaxManager.
/// </summary>
public abstract class AbstractParallaxNode : MonoBehaviour
{
    public abstract void Init(Rect pixelRect);
    public abstract void Play(Lorneren.Direction direction, float speedScale);
    public abstract void Stop();
}
