/*
 * Shows the end-of-stage result for the tower mode. The popup data carries the win flag, whether a
 * continue is allowed, the dropped boxes, currency and item rewards, and four callbacks supplied
 * by the caller. SetPopupInfo must run first: it sets render depths, stores the data, toggles the
 * win/lose objects and buttons, starts the effect animation, fills the reward labels and plays a
 * sound. The click handlers then hand control back to the caller through the stored callbacks,
 * with continue and double reward gated behind a rewarded video.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using SA.Common.Pattern;

/// <summary>
/// Plain carrier from the caller to TowerResultPopup; the collections are kept as the same
/// references that were passed in, and only a win result reads them.
/// </summary>
public class TowerResultPopupData : PopupData
{
    /// <summary>
    /// Each callback may be null; the popup checks before invoking any of them.
    /// </summary>
    public Action RetryCallback;
    public Action NextCallback;
    public Action ContinueCallback;
    public Action DoubleRewardCallback;

    public TowerResultPopupData(bool win, bool validContinue, Dictionary<RewardType, int> dropRewards, Dictionary<BoxType, List<Box>> dropBoxs, Dictionary<int, int> dropItemRewards, Action retryCallback, Action nextCallback, Action continueCallback, Action doubleRewardCallback)
    {
        this.win = win;
        this.validContinue = validContinue;
        this.dropRewards = dropRewards;
        this.dropBoxs = dropBoxs;
        this.dropItemRewards = dropItemRewards;

        this.RetryCallback = retryCallback;
        this.NextCallback = nextCallback;
        this.ContinueCallback = continueCallback;
        this.DoubleRewardCallback = doubleRewardCallback;
    }

    public bool win { get; protected set; }
    public bool validContinue { get; protected set; }
    /// <summary>
    /// Keyed by box colour; only the Blue and Yellow entries are displayed, each as the count of
    /// its list.
    /// </summary>
    public Dictionary<BoxType, List<Box>> dropBoxs { get; protected set; }
    public Dictionary<RewardType, int> dropRewards { get; protected set; }
    /// <summary>
    /// Keyed by item id; only the enchant stone and awaken stone ids from Config are displayed.
    /// </summary>
    public Dictionary<int, int> dropItemRewards { get; protected set; }
}

public class TowerResultPopup : PopupUI
{
    public GameObject m_layer;
    public Spine.Unity.SkeletonAnimation m_effectSpine;
    public Spine.Unity.SkeletonAnimation m_catSpine;
    /// <summary>
    /// Drawn one step above the panels so the boxes sit in front of the result window.
    /// </summary>
    public Spine.Unity.SkeletonAnimation[] m_boxSpines;

    public UIPanel m_panel;
    public UIPanel m_bgPanel;

    public UISprite m_titleSprite;
    public UILabel m_blueBoxValueLabel;
    public UILabel m_yellowBoxValueLabel;
    public UILabel m_goldValueLabel;
    public UILabel m_diaValueLabel;
    public UILabel m_enchantStoneValueLabel;
    public UILabel m_awakenStoneValueLabel;

    public GameObject m_winObject;
    public GameObject m_loseObject;

    [Header("Menu")]
    public GameObject m_nextButtonObject;
    public GameObject m_continueButtonObject;
    public dhUIButton m_doubleRewardButton;
    public UIGrid m_menuGrid;
    public GameObject m_extraSpine;

    /// <summary>
    /// Null until SetPopupInfo runs, and also null when the passed data is not a
    /// TowerResultPopupData; the handlers that use it check for null first.
    /// </summary>
    TowerResultPopupData m_popupData;

    public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null, Action cancelAction = null, object param = null)
    {
        // Layering relative to LowDepth: effect and cat spines at +1, both panels at +2, box
        // spines at +3. With LowDepth 100 that gives 101, 102 and 103, so the boxes draw over the
        // panels and the panels over the effects.
        Util.SetSpineDepth(m_effectSpine, LowDepth + 1);
        Util.SetSpineDepth(m_catSpine, LowDepth + 1);
        if (m_panel)
        {
            m_panel.sortingOrder = LowDepth + 2;
            m_panel.depth = LowDepth + 2;
        }
        if (m_bgPanel)
        {
            m_bgPanel.sortingOrder = LowDepth + 2;
            m_bgPanel.depth = LowDepth + 2;
        }
        for (int i = 0; i < m_boxSpines.Length; i++)
        {
            Util.SetSpineDepth(m_boxSpines[i], LowDepth + 3);
        }

        // When the cast fails, only the depths above are applied before the base setup runs.
        var towerResultPopupData = popupData as TowerResultPopupData;
        m_popupData = towerResultPopupData;
        if(towerResultPopupData != null)
        {
            if(m_winObject)
            {
                m_winObject.SetActive(towerResultPopupData.win);
            }
            if(m_loseObject)
            {
                m_loseObject.SetActive(!towerResultPopupData.win);
            }
            // On a win the next and double reward buttons show and continue hides. On a loss next
            // and double reward hide, and continue shows only if validContinue is set.
            if(m_nextButtonObject)
            {
                m_nextButtonObject.SetActive(towerResultPopupData.win);
            }
            if(m_continueButtonObject)
            {
                m_continueButtonObject.SetActive(!towerResultPopupData.win && towerResultPopupData.validContinue);
            }
            if(m_doubleRewardButton)
            {
                m_doubleRewardButton.cacheGameObject.SetActive(towerResultPopupData.win);
            }
            if(m_menuGrid)
            {
                // Lay the grid out again after the toggles so it closes the gaps left by hidden
                // buttons.
                m_menuGrid.Reposition();
            }
            if (m_extraSpine)
            {
                // The extra spine accompanies the ad-gated buttons and is visible when either
                // continue or double reward is active.
                m_extraSpine.SetActive(m_continueButtonObject.activeSelf || m_doubleRewardButton.cacheGameObject.activeSelf);
            }
            
            if (m_titleSprite)
            {
                m_titleSprite.spriteName = towerResultPopupData.win ? "win" : "lose";
            }
            if (m_effectSpine)
            {
                // The skin must be set before Initialize(true) rebuilds the skeleton; the looping
                // animation is then started on track 0.
                m_effectSpine.initialSkinName = towerResultPopupData.win ? "win" : "lose";
                m_effectSpine.Initialize(true);
                m_effectSpine.state.SetAnimation(0, "animation", true);
            }
            // Runs after m_popupData is assigned, because setReward reads it.
            setReward();
            SoundManager.instance.PlaySound(SoundManager.SoundType.effect, towerResultPopupData.win ? "tower_win" : "tower_lose");
        }

        base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
    }

    public void finishedTweenWidth()
    {
        // Defers showLayer through Invoke with zero delay instead of calling it directly, so the
        // layer activates on a later update rather than inside the caller.
        Invoke("showLayer", 0f);
    }

    void showLayer()
    {
        if (m_layer)
        {
            m_layer.SetActive(true);
        }
    }

    /// <summary>
    /// Writes reward counts into their labels only for a win; on a loss the labels keep their
    /// existing text. With isDouble each shown value is multiplied by two, e.g. 3 blue boxes show 6
    /// and 150 gold shows 300. Keys missing from the dictionaries leave their labels untouched,
    /// while the three collections themselves are read without null checks.
    /// </summary>
    void setReward(bool isDouble = false)
    {
        if (m_popupData != null && m_popupData.win)
        {
            foreach (var kv in m_popupData.dropBoxs)
            {
                if (kv.Key == BoxType.Blue)
                {
                    if (m_blueBoxValueLabel)
                    {
                        m_blueBoxValueLabel.text = string.Format("{0}", isDouble ? kv.Value.Count * 2 : kv.Value.Count);
                    }
                }
                else if (kv.Key == BoxType.Yellow)
                {
                    if (m_yellowBoxValueLabel)
                    {
                        m_yellowBoxValueLabel.text = string.Format("{0}", isDouble ? kv.Value.Count * 2 : kv.Value.Count);
                    }
                }
            }
            if (m_popupData.dropRewards.ContainsKey(RewardType.Gold))
            {
                if (m_goldValueLabel)
                {
                    m_goldValueLabel.text = string.Format("{0}", isDouble ? m_popupData.dropRewards[RewardType.Gold] * 2 : m_popupData.dropRewards[RewardType.Gold]);
                }
            }
            if (m_popupData.dropRewards.ContainsKey(RewardType.Diamond))
            {
                if (m_diaValueLabel)
                {
                    m_diaValueLabel.text = string.Format("{0}", isDouble ? m_popupData.dropRewards[RewardType.Diamond] * 2 : m_popupData.dropRewards[RewardType.Diamond]);
                }
            }
            if (m_popupData.dropItemRewards.ContainsKey(Config.ITEM_ID_ENCHANT_STONE))
            {
                if (m_enchantStoneValueLabel)
                {
                    m_enchantStoneValueLabel.text = string.Format("{0}", isDouble ? m_popupData.dropItemRewards[Config.ITEM_ID_ENCHANT_STONE] * 2 : m_popupData.dropItemRewards[Config.ITEM_ID_ENCHANT_STONE]);
                }
            }
            if (m_popupData.dropItemRewards.ContainsKey(Config.ITEM_ID_AWAKEN_STONE))
            {
                if (m_awakenStoneValueLabel)
                {
                    m_awakenStoneValueLabel.text = string.Format("{0}", isDouble ? m_popupData.dropItemRewards[Config.ITEM_ID_AWAKEN_STONE] * 2 : m_popupData.dropItemRewards[Config.ITEM_ID_AWAKEN_STONE]);
                }
            }
        }
    }

    #region event
    /// <summary>
    /// Goes straight to the lobby scene without hiding the popup or calling any callback.
    /// </summary>
    public void onClickClose()
    {
        Debug.Log("onClickClose");
        SoundManager.instance.PlaySound(SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString());
        SceneTransitionManager.Instance.Show(SceneTransitionManager.Scene.Lobby);
    }

    public void onClickRetry()
    {
        Debug.Log("onClickRetry");
        // Hides before the callback so the popup is gone by the time the caller starts the retry;
        // onClickNext uses the same order.
        HideUI();
        if (m_popupData != null)
        {
            if (m_popupData.RetryCallback != null)
            {
                m_popupData.RetryCallback();
            }
        }
    }

    public void onClickNext()
    {
        Debug.Log("onClickNext");
        HideUI();
        if (m_popupData != null)
        {
            if (m_popupData.NextCallback != null)
            {
                m_popupData.NextCallback();
            }
        }
    }

    public void onClickContinue()
    {
        Debug.Log("onClickNext");

        // The popup stays open when the video reports failure; only success hides it and runs the
        // continue callback.
        Singleton<AdvertisementManager>.Instance.ShowRewardBasedVideo((success) =>
        {
            if (success)
            {
                HideUI();
                if (m_popupData != null)
                {
                    if (m_popupData.ContinueCallback != null)
                    {
                        m_popupData.ContinueCallback();
                    }
                }
            }
        });
    }

    public void onClickDoubleReward()
    {
        Debug.Log("onClickNext");

        // The popup stays open in both outcomes; only success runs the reward callback.
        Singleton<AdvertisementManager>.Instance.ShowRewardBasedVideo((success) =>
        {
            if (success)
            {
                if (m_popupData != null)
                {
                    if (m_popupData.DoubleRewardCallback != null)
                    {
                        m_popupData.DoubleRewardCallback();
                    }
                }
            }

            // success picks the doubled or the plain amounts, and the button is then disabled and
            // the grid laid out again whatever the outcome.
            setReward(success);
            if(m_doubleRewardButton)
            {
                m_doubleRewardButton.Enabled = false;
            }
            if (m_menuGrid)
            {
                m_menuGrid.Reposition();
            }
        });
    }
    #endregion
}
