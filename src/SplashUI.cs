/*
 * Drives the splash scene. When the configured store is GOOGLE it plays a full-screen movie and
 * starts the logo sequence one second later; otherwise the sequence starts at once. The sequence
 * starts a plugin session and chains two logo fades through one shared counter. It loads the Title
 * scene when the last fade ends, and it also connects the game service manager if that is not
 * already connected.
 */
using UnityEngine;

using SA.Common.Pattern;

[RequireComponent(typeof(AudioSource))]
public class SplashUI : MonoBehaviour
{
    public UIRoot uiRoot;
    public Camera uiCamera;
    public TweenAlpha m_logo1;
    public TweenAlpha m_logo2;
    public TweenAlpha m_logo2BG;
    public GameObject m_lornerenLogoObject;
    
    /// <summary>
    /// UIRoot 스케일 조절에 필요한 Manual Size
    /// </summary>
    public float ManualHeight = 640f;
    public float ManualWidth = 1136f;

    void Awake()
    {
        float minViewX            = 0f; 
        float minViewY            = 0f; 
        float correctMainCamWidth = 1f;
        float correctMainCamHeight= 1f;

        if ((float)Screen.width/Screen.height < ManualWidth/ManualHeight) 
        {
            correctMainCamHeight = (Mathf.RoundToInt((Screen.width * (ManualHeight/ManualWidth) / Screen.height) * 1000) / 1000.0f);
            minViewY = (1f - correctMainCamHeight) / 2f;
        }
        else
        {
            correctMainCamWidth  = (Mathf.RoundToInt((Screen.height * (ManualWidth/ManualHeight) / Screen.width) * 1000) / 1000.0f);
            minViewX = (1f - correctMainCamWidth) / 2f;
        }
    }

    /// <summary>
    /// 구글 스토어일땐 동영상 보여주고 로고 플레이 실행.
    /// 로고 끝나면 Lobby 씬으로 이동
    /// </summary>
    public void Start()
    {
        if(Config.store == Config.STORE_TYPE.GOOGLE)
        {
            Handheld.PlayFullScreenMovie("google_.mp4", Color.white, FullScreenMovieControlMode.Hidden);
            // Invoke finds the method by its name string, so renaming PlayLogoAnimation would stop
            // this call without a compile error.
            Invoke("PlayLogoAnimation", 1);
        }
        else
        {
            PlayLogoAnimation();
        }
    }

    /// <summary>
    /// 로고 플레이하고 구글 서비스 연결
    /// </summary>
    private void PlayLogoAnimation()
    {
        IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();

        if (m_logo1)
        {
            // Both finish callbacks share this counter, which fixes the order of steps. Count 1 is
            // logo1 finishing its fade-in, which reverses it. Count 2 is that reverse ending,
            // which shows the extra logo object. Count 3 is logo2 finishing, which reverses logo2
            // and its background. Count 4 goes to the Title scene. Logo2's callback acts only
            // after logo1 has reported twice.
            int count = 0;

            m_logo1.AddOnFinished(new EventDelegate.Callback(() =>
            {
                count++;
                if( count == 1 )
                {
                    m_logo1.PlayReverse();
                }
                else if( count == 2 )
                {
                    if( m_lornerenLogoObject)    m_lornerenLogoObject.SetActive( true );
                }
            }));

            m_logo2.AddOnFinished(new EventDelegate.Callback(() =>
            {
                count++;
                if (count == 3)
                {
                    m_logo2.PlayReverse();
                    m_logo2BG.PlayReverse();
                }
                else if (count == 4)
                {
                    GoToLobby();
                }
            }));

            // Both callbacks are registered before logo1 is activated, so its first finish event
            // is handled.
            m_logo1.gameObject.SetActive(true);
        }

        // This runs whether or not m_logo1 is assigned.
        if (!UM_GameServiceManager.Instance.IsConnected)
            UM_GameServiceManager.Instance.Connect();
    }

    private void ActionConnectionResultReceived(GooglePlayConnectionResult result)
    {
        if (result.IsSuccess) 
        {
            Debug.Log("BO: Connected!");
        }
        else 
        {
            Debug.Log("BO: Cnnection failed with code: " + result.code.ToString() );
        }
    }

    /// <summary>
    /// 타이틀 이미지 보여주기
    /// </summary>
    public void GoToLobby()
    {
        // Loads the scene named Title by name, which replaces the splash scene.
        UnityEngine.SceneManagement.SceneManager.LoadScene("Title");
    }
}
