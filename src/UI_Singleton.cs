/*
 * Gives each scene UI type one lazily found instance. Instance returns the cached component; if
 * there is none it searches the scene, and if that fails it creates a new GameObject carrying T.
 * Destroying the instance clears the static reference and unloads unused assets, so the next
 * access finds or creates it again. After the application quits, Instance returns null.
 */
using UnityEngine;

/// <summary>
/// 게임 UI에는 AutoSingleton을 사용하지 않는다.
/// 해당 씬일때만 생성 하고 사라지는 객체.
/// </summary>
public abstract class UI_Singleton<T> : MonoBehaviour where T : MonoBehaviour 
{
    /// <summary>
    /// Static fields are separate for each closed type T, so every UI type keeps its own instance
    /// and quit flag.
    /// </summary>
    private static bool applicationIsQuitting = false;

    private static T _instance;
    
    protected Transform _cachedTransform;

    public static T Instance
    {
        get
        {
            if (applicationIsQuitting)
            {
                return null;
            }

            if (_instance == null)
            {
                _instance = FindObjectOfType(typeof(T)) as T;

                if (_instance == null)
                {
                    _instance = new GameObject().AddComponent<T>();
                    // A created object is named after T's full type name.
                    _instance.gameObject.name = _instance.GetType().FullName;
                }
            }
          
            return _instance;
        }
    }

    /// <summary>
    /// Checks only the cached reference and never creates an instance, unlike Instance.
    /// </summary>
    public static bool HasInstance { get { return !IsDestroyed; } }
    public static bool IsDestroyed { get { return (_instance == null); } }

    protected virtual void OnDestroy()
    {
        _instance     = null;
        _cachedTransform = null;
        Resources.UnloadUnusedAssets();
        System.GC.Collect(0, System.GCCollectionMode.Forced);
    }
    
    protected virtual void OnApplicationQuit()
    {
        _instance     = null;
        _cachedTransform = null;
        applicationIsQuitting    = true;
    }

    public Transform cachedTransform
    {
        get
        {
            if( HasInstance && _cachedTransform == null )
                _cachedTransform = _instance.transform;
            return _cachedTransform;
        }
    }

    public virtual void ShowUI(params object[] param)
    {
        gameObject.SetActive( true );
    }

    public virtual void HideUI()
    {
        // Destroying the instance's GameObject triggers OnDestroy, which resets the static
        // reference, so the next Instance access looks up or creates the UI again.
        Destroy(_instance.gameObject);
    }

    public virtual void Refresh()
    {

    }
}
