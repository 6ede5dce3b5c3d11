/*
 * A persistent singleton that covers scene changes with a fade and an optional wind animation. A
 * scene Show records the target, blocks touch and fades in. Unless a custom callback is given, it
 * then loads the scene and fades back out through Hide. The fade tween's finish handler runs
 * whatever m_callback holds, in both directions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class SceneTransitionManager : MonoBehaviour
{
	public enum Scene
	{
		Lobby,
		Awaken,
		WeaponFactory,
		Prologue,
		Challenge,
	};

	private Scene m_scene;
	public Scene scene
	{
	    get { return m_scene; }
	}

	/// <summary>
	/// Indexed by the Scene enum value, so the order must match the enum. Awaken and WeaponFactory
	/// both load Factory, and Challenge (4) loads Challenge.
	/// </summary>
	private string[] m_sceneNames = new string[] { "Lobby", "Factory", "Factory", "Prologue", "Challenge" };

    #region Singleton
    private static SceneTransitionManager _instance = null;
    private static bool applicationIsQuitting = false;
    public static SceneTransitionManager Instance
    {
        get
        {
            if (applicationIsQuitting)
            {
                return null;
            }

            if (_instance == null)
            {
                // Uses an instance already in the scene first; otherwise it instantiates the
                // prefab and names it after the type.
                _instance = FindObjectOfType(typeof(SceneTransitionManager)) as SceneTransitionManager;

                if (_instance == null)
                {
                    _instance = Instantiate(ResourcesManager.LoadAsset<GameObject>(AssetManager.AssetBundleType.Prefab, "SM/SceneTransitionManager")).GetComponent<SceneTransitionManager>();
                    _instance.transform.localPosition = Vector3.zero;
                    _instance.transform.localScale = Vector3.one;
                    _instance.gameObject.name = _instance.GetType().Name;
                }
            }

            return _instance;
        }
    }
    #endregion Singleton

    public Spine.Unity.SkeletonAnimation m_windSpine = null;
    void Awake()
    {
        // Survives the scene load, so the fade and the pending callback can finish in the new
        // scene.
        DontDestroyOnLoad(gameObject);
    }

    public TweenAlpha m_tweenAlpha = null;
    public SpriteRenderer m_sprite = null;

    // Use this for initialization
    void Start ()
	{
        if(m_tweenAlpha)
            m_tweenAlpha.AddOnFinished(() => {
                // Cleared before it runs, so a Hide called from the callback keeps its own callback.
                var callback = m_callback;
                m_callback = null;
                if (callback != null) callback();
            });
    }

    // 매니저에서 Show 호출하면 SceneTransitionManager 가 알아서 pose 에 대해 연출 후 Scene 을 로드 해준다.
    public void Show(Scene scene, System.Action showCallback = null, System.Action HideCallback = null, bool windEffect = false)
    {
        // Only Awaken, WeaponFactory and Challenge save the last connect time before leaving.
        switch (scene)
        {
            case Scene.Awaken:
            case Scene.WeaponFactory:
            case Scene.Challenge:
                {
                    SMUser.Instance.SaveLastConnectTime();
                }
                break;
            default:
                break;
        }
        m_scene = scene;
        m_windEffect = windEffect;
        // With a showCallback, the caller must load the scene and call Hide itself. HideCallback
        // is only used by the default action.
        Show(showCallback != null ? showCallback : () => { SceneManager.LoadScene(m_sceneNames[(int)scene]); Hide(HideCallback); });
    }

    public void Show(System.Action finishedCallback, bool windEffect)
    {
        // m_windEffect stays set afterward, so a later call to the one-argument Show reuses it.
        m_windEffect = windEffect;
        Show(finishedCallback);
    }

    public System.Action m_callback = null;
    // 수동 연출
    private bool m_windEffect = false;
    public void Show(System.Action finishedCallback)
    {
        SMUser.TouchEnabled = false;
        m_callback = finishedCallback;
        if (m_windSpine && m_windEffect)
        {
			// Cleared so the fade finish does not run the callback; with the wind effect on, the
			// callback runs when the spine animation completes instead.
			m_callback = null;
            m_windSpine.gameObject.SetActive(true);
            m_windSpine.Initialize(true);
            m_windSpine.state.SetAnimation(0, "animation", false);
            m_windSpine.state.Complete += (trackEntry) =>
            {
                if (finishedCallback != null)
                    finishedCallback();
            };
			SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "scene_change");
		}
        if (m_tweenAlpha)
        {
            m_tweenAlpha.PlayForward();
        }
    }

    // 수동 연출
    public void Hide(System.Action finishedCallback)
    {
        // Touch comes back as the fade-out starts, not when it ends.
        SMUser.TouchEnabled = true;
        m_callback = finishedCallback;
        if (m_tweenAlpha)
        {
            m_tweenAlpha.PlayReverse();
        }
    }
}
