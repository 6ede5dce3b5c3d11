/*
 * Spins a roulette for a reward from a fixed reward pool, free or after a rewarded video ad, and
 * grants the picked reward when the spin ends. Refresh syncs the timer, ad button and start button
 * with RouletteManager; m_validStart is cleared when a spin is requested and set again when it
 * finishes or the ad fails.
 */
using System;
using SA.Common.Pattern;
using Spine.Unity;
using UnityEngine;

public class RoulettePopup : PopupUI {
	public static int ROULETTE_REWARD_POOL_ID = 1;

	public RouletteUI m_rouletteUI;
	public SkeletonAnimation m_spine;
	public UIPanel m_panel;
	public TimerUI m_timerUI;

	public GameObject m_adButtonObject;
	public UILabel m_adCountLabel;

	public dhUIButton m_startButton;

	private RewardPoolData m_rewardPoolData;
	private int m_rewardIndex;
	private bool m_validStart = true;

	public bool isPlayRoulette {
		get {
			return !m_validStart;
		}
	}

	public override void SetPopupInfo(PopupType popupType, PopupData popupData, Action okAction = null,
		Action cancelAction = null, object param = null) {
		if (m_spine) {
			// The spine sits one step above the popup's low depth and the panel two, so the
			// roulette panel draws over the animation.
			Util.SetSpineDepth(m_spine, LowDepth + 1);
		}
		if (m_panel) {
			m_panel.depth = LowDepth + 2;
			m_panel.sortingOrder = LowDepth + 2;
		}

		RewardPoolData data = RewardPoolTable.GetData(ROULETTE_REWARD_POOL_ID);
		m_rewardPoolData = data;
		if (data != null && m_rouletteUI) {
			m_rouletteUI.Show(data.RewardValues);
		}

		if (m_timerUI) {
			m_timerUI.SetMode(TimerUI.Mode.Real);
			m_timerUI.setTextType(TimerUI.TextType.HHMMSS);
			// When the countdown ends, Refresh runs again to show the new state.
			m_timerUI.setFinishedCallback(() => {
				Refresh();
			});
		}

		Refresh();

		base.SetPopupInfo(popupType, popupData, okAction, cancelAction, param);
	}

	public override void Refresh() {
		base.Refresh();
		bool valid = DH_Singleton<RouletteManager>.Instance.Valid;

		if (m_timerUI) {
			// The timer shows when spinning is not allowed, or when it is allowed with a count
			// below 1, where it reads START instead of counting.
			m_timerUI.cacheGameObject.SetActive(!valid ||
				(valid && 1 > DH_Singleton<RouletteManager>.Instance.Count));

			m_timerUI.stopTimer();
			m_timerUI.Reset();
			if (valid && 1 > DH_Singleton<RouletteManager>.Instance.Count) {
				m_timerUI.m_timerLabel.text = "START";
			} else if (!valid) {
				DateTime now = SMWWW.instance.GetServerTime();
				if (now != DateTime.MinValue) {
					// Seconds until the next server midnight: at 22:30 the remainder is 1.5 hours,
					// 5400 seconds. An unknown server time (MinValue) starts no timer.
					TimeSpan remainder = now.AddDays(1).Date - now;
					m_timerUI.startTimer((float)remainder.TotalSeconds, 1.0f);
				}
			}
		}

		if (m_adButtonObject) {
			m_adButtonObject.SetActive(valid && 0 < DH_Singleton<RouletteManager>.Instance.Count);
		}
		if (m_adCountLabel) {
			m_adCountLabel.text = $"{DH_Singleton<RouletteManager>.Instance.Count - 1}/{RouletteManager.MAX_DAILY_WATCH_AD_COUNT}";
		}
		if (m_startButton) {
			m_startButton.Enabled = valid;
		}
	}

	private void onRouette() {
		SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "shop_result", false);

		if (DH_Singleton<RouletteManager>.Instance.OnRouette() && m_rewardPoolData != null) {
			float rand = UnityEngine.Random.value;
			for (int i = 0; i < m_rewardPoolData.RewardRates.Length; i++) {
				// Weighted pick: with rates 0.5, 0.3, 0.2 and rand 0.65, index 0 fails and leaves
				// 0.15, then index 1's 0.3 exceeds it, so index 1 wins. If none exceeds,
				// m_rewardIndex keeps its previous value.
				if (m_rewardPoolData.RewardRates[i] > rand) {
					m_rewardIndex = i;
					break;
				} else {
					rand -= m_rewardPoolData.RewardRates[i];
				}
			}

			if (m_rouletteUI) {
				// The reward is granted and m_validStart restored only when the spin animation
				// finishes.
				m_rouletteUI.StartRoulette(m_rewardIndex, () => {
					Debug.Log("Finish");
					if (m_spine) {
						m_spine.Initialize(true);
						m_spine.state.SetAnimation(0, "idle", true);
					}

					RewardResult rewardResult = new RewardResult(
						m_rewardPoolData.RewardTypes[m_rewardIndex],
						m_rewardPoolData.RewardIds[m_rewardIndex],
						0,
						m_rewardPoolData.RewardValues[m_rewardIndex],
						BoxRewardType.None);

					SMUser.Instance.GainReward(rewardResult);

					GainEffectPopupData popupData = new GainEffectPopupData(rewardResult);
					ShowPopup(PopupType.GainEffectPopup, popupData);

					m_validStart = true;
				});
			}

			if (m_spine) {
				m_spine.Initialize(true);
				m_spine.state.SetAnimation(0, "action", true);
			}
		}
		Refresh();
	}

	public void ShowWarningPopup() {
		CommonMessagePopupData data =
			new CommonMessagePopupData("WARNING", LangPack.Get("WarningRoulette"));
		ShowPopup(PopupType.CommonMessagePopup, data);
	}

	public void onClickStart() {
		Debug.Log("onClickStart");
		// Ignores clicks while a spin or ad is in progress.
		if (!m_validStart) {
			return;
		}
		m_validStart = false;
		if (DH_Singleton<RouletteManager>.Instance.Valid) {
			if (DH_Singleton<RouletteManager>.Instance.isFree) {
				onRouette();
			} else {
				Singleton<AdvertisementManager>.Instance.ShowRewardBasedVideo(success => {
					if (success) {
						onRouette();
					} else {
						m_validStart = true;
					}
				});
			}
		}
	}

	public void onClickClose() {
		SoundManager.instance.PlaySound(SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString(), false);

		if (isPlayRoulette) {
			ShowWarningPopup();
		} else {
			HideUI();
		}
	}
}
