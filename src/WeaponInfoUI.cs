/*
 * Fills a weapon info panel's icon, labels and level gauge. Show(Weapon) first calls
 * Show(WeaponData) to write the base data, then overwrites the attack, level, gauge and ability
 * fields with values from the weapon instance. The stored WeaponData lets Refresh redraw the panel
 * and onClickInfo open the info popup, and a null argument hides the panel.
 */
using UnityEngine;
using Lorneren;

public class WeaponInfoUI : RHMonoBehaviour
{
    public UITexture m_iconTexture;
    public UISprite m_equipSprite;
    public UILabel m_nameLabel;
    public UILabel m_descLabel;
    public UILabel m_levelLabel;
    public UILabel m_attackValueLabel;
    public UILabel m_abilityValueLabel;

    public LevelGaugeUI m_levelGaugeUI;

    public bool isCollect;
    [Header("Buff")]
    public UILabel m_collectBuffLabel;
    public UILabel m_maxBuffLabel;

    private WeaponData m_weaponData;

    public void Show(Weapon weapon)
    {
        // SetActive takes the weapon through its bool conversion, so a null weapon hides the
        // panel; clearing m_weaponData leaves Refresh and onClickInfo doing nothing until data is
        // shown again.
        cacheGameObject.SetActive(weapon);
        m_weaponData = null;

        if (weapon)
        {
            // This call must come first, because it writes the base attack range, level 0 and a
            // "-" ability that the instance values below overwrite.
            Show(weapon.WeaponData);

            if (m_attackValueLabel != null)
            {
                // 강화에 따른 공격력 증가
                float v = weapon.GetSkillValue(SkillType.Attack, Operator.Adds);
                // For example, Attack 50 with an enhancement bonus of 12.4 shows "50 +12", with
                // the bonus rounded.
                if(0 < v)
                {
                    m_attackValueLabel.text = string.Format("[03f496]{0}[-] [03f496]+{1}[-]", weapon.Attack, Mathf.RoundToInt(v));
                }
                else
                {
                    m_attackValueLabel.text = string.Format("[03f496]{0}[-]", weapon.Attack);
                }
            }

            if (m_levelLabel != null)
            {
                m_levelLabel.text = string.Format("LV.[03f496]{0}[-]", weapon.Enchant);
            }

            if (m_levelGaugeUI != null)
            {
                if (weapon.isMaxEnchant)
                {
                    m_levelGaugeUI.Max();
                }
                else
                {
                    m_levelGaugeUI.Show(weapon.Enchant);
                }
            }

            if (m_abilityValueLabel != null)
            {
                // With no skills, the ability label keeps the "-" written by Show(WeaponData).
                if(0 < weapon.Skills.Count)
                {
                    m_abilityValueLabel.text = weapon.GetSkillDesc(0);
                }               
            }
        }
    }
    public void Show(WeaponData data)
    {
        m_weaponData = data;

        cacheGameObject.SetActive(data);

        if (data)
        {
            if (m_iconTexture != null)
            {
                // The icon path is built from the data id.
                Texture2D texture = ResourcesManager.LoadAsset<Texture2D>(AssetManager.AssetBundleType.Texture, string.Format("UITexture/sword/sword_{0}", data.id));
                m_iconTexture.mainTexture = texture;
            }

            if (m_nameLabel != null)
            {
                m_nameLabel.text = data.name;
            }

            if (m_descLabel != null)
            {
                m_descLabel.text = data.descript;
            }

            if (m_attackValueLabel != null)
            {
                m_attackValueLabel.text = string.Format("{0}~{1}", data.MinAttack, data.MaxAttack);
            }

            if (m_abilityValueLabel != null)
            {                
                m_abilityValueLabel.text = string.Format("[03f496]-[-]");
            }

            if (m_levelLabel != null)
            {
                m_levelLabel.text = string.Format("LV.[03f496]{0}[-]", 0);
            }

            if(m_levelGaugeUI != null)
            {
                m_levelGaugeUI.Show(0);
            }

            // Buff labels are written only when isCollect is set; otherwise they keep their
            // previous text.
            if (isCollect)
            {
                if(m_collectBuffLabel != null)
                {
                    m_collectBuffLabel.text = data.GetCollectBuffDesc();
                }

                if(m_maxBuffLabel != null)
                {
                    m_maxBuffLabel.text = data.Get20EnchantBuffDesc();                
                }
            }
        }
    }

    public void Refresh()
    {
        // Refresh redraws only the stored data, so the instance values written by Show(Weapon) are
        // replaced by the base range and level 0.
        if(m_weaponData)
        {
            Show(m_weaponData);
        }
    }

    public void onClickInfo()
    {
        SoundManager.instance.PlayUISound(SoundManager.SoundType.effect, SoundManager.effectSoundName.btn_main.ToString());

        // The popup opens only when weapon data has been shown.
        if(m_weaponData)
        {
            WeaponInfoPopupData data = new WeaponInfoPopupData(m_weaponData);
            PopupUI.ShowPopup(PopupType.WeaponInfoPopup, data, null);            
        }
    }
}
