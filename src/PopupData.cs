using UnityEngine;

/// <summary>
/// Base of every popup's payload; tested like a Unity object (null is false).
/// </summary>
public class PopupData : Nullable
{
    public PopupData()
    {
    }
}
