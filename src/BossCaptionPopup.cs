/*
 * Plays a boss intro caption for a tower. SetPopupInfo colours the background, loads the boss and
 * name images from the tower data, starts the text fades and the boss image slide, and switches
 * the music. TitleFinished then types the boss name, then the caption. Two seconds after both are
 * typed, finished calls the data's finishedCallback.
 */
using UnityEngine;

public class BossCaptionPopup : PopupUI
{
    public Typewriter[] m_typewriter = null;

    public UITexture m_bgTexture;
    public UITexture m_bossTexture;
    public UITexture m_bossNameTexture;

    public TweenAlpha[] m_textTweenAlphas;
    public TweenPosition m_bossImageTweenPosition;

    private BossCaptionPopupData m_popupData = null;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, System.Action okAction = null, System.Action cancelAction = null, object param = null)
    {
        // The as-cast yields null for any other PopupData type; in that case all visuals are
        // skipped, but the music and base setup still run.
        var _popupData = popupData as BossCaptionPopupData;
        m_popupData = _popupData;

        if(m_popupData)
        {
            if (m_bgTexture)
            {
                var color = Util.hexToColor(_popupData.towerData.BossCaptionBGColor);
                m_bgTexture.color = color;
            }
            if (m_bossTexture)
            {
                var texture = ResourcesManager.LoadAsset<Texture2D>(AssetManager.AssetBundleType.Texture, string.Format("UITexture/challenge/{0}", _popupData.towerData.CaptionBossImageFile));
                m_bossTexture.mainTexture = texture;
                // Sizes the widget to the loaded texture's own pixel size.
                m_bossTexture.width = m_bossTexture.mainTexture.width;
                m_bossTexture.height = m_bossTexture.mainTexture.height;

                var position = m_bossTexture.cachedTransform.localPosition;
                position.y = _popupData.towerData.BossCaptionImagePositionY;
            }
            if(m_bossNameTexture)
            {
                var texture = ResourcesManager.LoadAsset<Texture2D>(AssetManager.AssetBundleType.Texture, string.Format("UITexture/challenge/{0}", _popupData.towerData.BossCaptionNameFile));
                m_bossNameTexture.mainTexture = texture;
            }

            for (int i = 0; i < m_textTweenAlphas.Length; i++)
            {
                m_textTweenAlphas[i].PlayForward();
            }

            if(m_bossImageTweenPosition)
            {
                // The two-argument Vector3 leaves z at 0, so the slide ends at the tower's
                // configured X and Y.
                m_bossImageTweenPosition.to = new Vector3(_popupData.towerData.BossCaptionImagePositionX, _popupData.towerData.BossCaptionImagePositionY);
                m_bossImageTweenPosition.PlayForward();
            }
        }

        SoundManager.instance.PlayBgm(SoundManager.SoundType.bgm, "bgm_title");

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    public void TitleFinished()
    {
        if(m_popupData)
        {
            SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "boss_ready");
            // Only the first typewriter is checked. The caption typewriter at index 1 starts only
            // from inside the name's completion callback.
            if(m_typewriter[0])
                m_typewriter[0].Show(LangPack.Get(m_popupData.towerData.BossCaptionName), () =>
                {
                    m_typewriter[1].Show(LangPack.Get(m_popupData.towerData.BossCaption), () =>
                    {
                        Invoke("finished", 2.0f);
                    });
                });
        }
    }

    public void BossImageFinished()
    {

    }

    /// <summary>
    /// Lets finished run the callback at most once per component instance, since nothing here sets
    /// it back to true.
    /// </summary>
    bool m_validFinished = true;
    void finished()
    {
        if(m_validFinished)
        {
            m_validFinished = false;
            if (m_popupData && m_popupData.finishedCallback != null)
            {
                m_popupData.finishedCallback();
            }
        }
    }

    public void onClick()
    {
        Debug.Log("onClick");
    }
}
