using UnityEngine;

public class AutoNguiSpriteAnim : MonoBehaviour
{
    /// <summary>
    /// 플레이 모드. 
    /// 
    /// </summary>
    public enum PlayMode
    {
        /// <summary>
        /// 한 장만 보여준다.
        /// </summary>
        Once = 0,
        /// <summary>
        /// 한 번만 재생후 정지
        /// </summary>
        Auto,
        /// <summary>
        /// 무한 루프
        /// </summary>
        Loop,
    }

    /// <summary>
    /// When set, Play shows the object and Stop hides it.
    /// </summary>
    public bool isHide = false;
    public string prefix;
    public PlayMode m_playMode = PlayMode.Auto;
    public string[] spriteList;
    public float speed;
    public int currentIndex;

    public string defaultSpriteName = string.Empty;

    /// <summary>
    /// Only used by Loop mode; zero or negative loops forever.
    /// </summary>
    public int LoopCount = -1;

    UISprite targetSprite;

    int m_loopCount = 0;

    /// <summary>
    /// 애니메이션 플레이 상태.
    /// </summary>
    private bool m_isPlaying = false;

    /// <summary>
    /// 애니메이션 플레이 상태.
    /// </summary>
    public bool IsPlaying
    {
        get
        {
            return m_isPlaying;
        }
    }

    float m_currentTime = 0;

    public void Start()
    {
        // Only Auto starts playing by itself; Once and Loop wait for Play.
        if (m_playMode == PlayMode.Auto)
        {
            m_isPlaying = true;
        }
        targetSprite = GetComponent<UISprite>();        
        currentIndex = 0;
        // A default name is shown when set, otherwise the first frame.
        if (defaultSpriteName != string.Empty)
        {
            targetSprite.spriteName = defaultSpriteName;
        }
        else
        {
            // Throws if spriteList is empty while no default name is set.
            targetSprite.spriteName = prefix + spriteList[currentIndex];
        }
        targetSprite.MakePixelPerfect();
    }

    public void Update()
    {
        // Once shows a single image, so only Auto and Loop advance frames.
        if (m_isPlaying && m_playMode != PlayMode.Once)
        {
            m_currentTime -= Time.deltaTime;
            // The first frame change happens on the first update since the timer starts at 0.
            if (m_currentTime < 0)
            {
                if (spriteList.Length > 0)
                {
                    // Frame changes happen only once the timer expires; the name written in Start
                    // is frame 0.
                    currentIndex++;
                    if (spriteList.Length <= currentIndex)
                    {
                        currentIndex = 0;
                        // Counted on every wrap; in Loop with LoopCount 2 the stop comes on the
                        // third wrap, so three full passes play.
                        ++m_loopCount;
                        // Auto mode stops after one full pass and resets to the default name.
                        if (m_playMode == PlayMode.Auto)
                        {
                            Stop();
                            return;
                        }
                        else if(m_playMode == PlayMode.Loop && LoopCount > 0)
                        {
                            if (m_loopCount > LoopCount)
                            {
                                Stop();
                                return;
                            }
                        }
                    }
                    targetSprite.spriteName = prefix + spriteList[currentIndex];
                    targetSprite.MakePixelPerfect();
                }
                // speed is the frame time in milliseconds, e.g. 50 gives 0.05 s per frame.
                m_currentTime = speed / 1000.0f;
            }
        }
    }

    public void Play()
    {
        // Restarts from frame 0, shown for a full frame time.
        currentIndex = 0;
        m_currentTime = speed / 1000.0f;
        m_loopCount = 0;
        m_isPlaying = true;
        if (targetSprite && 0 < spriteList.Length)
        {
            targetSprite.spriteName = prefix + spriteList[currentIndex];
            targetSprite.MakePixelPerfect();
        }
        if (isHide)
            gameObject.SetActive(true);
    }

    public void Stop()
    {
        currentIndex = 0;
        m_loopCount = 0;
        m_isPlaying = false;

        // Without a default name the last shown frame stays on screen.
        if (defaultSpriteName != string.Empty)
        {
            targetSprite.spriteName = defaultSpriteName;
            targetSprite.MakePixelPerfect();
        }

        if (isHide)
            gameObject.SetActive(false);
    }
}
