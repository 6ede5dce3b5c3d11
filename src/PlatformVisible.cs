/*
 * On Start, the GameObject deactivates itself unless it is running on the chosen platform.
 */
using UnityEngine;

public class PlatformVisible : MonoBehaviour
{
    public RuntimePlatform platform = RuntimePlatform.Android;

    // Use this for initialization
    void Start ()
    {
        gameObject.SetActive(platform == Application.platform);
	}
}
