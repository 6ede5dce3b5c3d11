/*
 * Shows a character's current stats and enchant levels, then previews how those stats would change
 * under a different awakening. Show must run first, because it stores the character that
 * SelectAwaken compares against. Until then, SelectAwaken fills every preview label with a
 * question mark. Each label is optional and is skipped when unassigned.
 */
using UnityEngine;

public class StatusUI : MonoBehaviour
{
    // 유니티 컴포넌트
    [Header("Value")]
	public UILabel m_AwakenValueLabel;
	public UILabel m_AttackValueLabel;
	public UILabel m_AttackSpeedValueLabel;
	public UILabel m_HpValueLabel;
	public UILabel m_CriticalDamageValueLabel;
	public UILabel m_CriticalValueLabel;

    [Header("Enchant")]
    public UILabel m_AwakenEnchantLabel;
    public UILabel m_AttackEnchantLabel;
    public UILabel m_AttackSpeedEnchantLabel;
    public UILabel m_HpEnchantLabel;
    public UILabel m_CriticalDamageEnchantLabel;
    public UILabel m_CriticalEnchantLabel;

    [Header("Select")]
	public UILabel m_selectAwakenValueLabel;
	public UILabel m_selectAttackValueLabel;
	public UILabel m_selectAttackSpeedValueLabel;
	public UILabel m_selectHpValueLabel;
	public UILabel m_selectCriticalDamageValueLabel;
	public UILabel m_selectCriticalValueLabel;

	// member variable
	Character m_character;

	public void Show(Character character)
	{
		m_character = character;

		if(m_AwakenValueLabel) {
			// Without an awakening, the awaken label keeps whatever text it had.
			if(character.AwakenData ) {
				m_AwakenValueLabel.text = character.AwakenData.name;
			}
		}

        if (m_AttackValueLabel ) {
			m_AttackValueLabel.text = string.Format("{0}", character.Attack);
		}

		if(m_AttackSpeedValueLabel ) {
			// Attack speed always shows three decimals, so 1.2 becomes 1.200.
			m_AttackSpeedValueLabel.text = string.Format("{0:0.000}", character.AttackSpeed);
		}

		if(m_HpValueLabel ) {
			m_HpValueLabel.text = string.Format("{0}", character.HP);
		}

		if(m_CriticalDamageValueLabel ) {
			// Critical values are stored as fractions and shown as percentages with up to two
			// decimals, so 0.125 becomes 12.5% and 1.5 becomes 150%.
			m_CriticalDamageValueLabel.text = string.Format("{0:0.##}%", character.CriticalDamage * 100);
		}

		if(m_CriticalValueLabel) {
			m_CriticalValueLabel.text = string.Format("{0:0.##}%", character.CriticalRate * 100);
		}

        if (m_AttackEnchantLabel) {
            // Enchant levels show with an LV. prefix, so level 4 reads LV.4.
            m_AttackEnchantLabel.text = string.Format("LV.{0}", character.AttackEnchant);
        }

        if (m_AttackSpeedEnchantLabel) {
            m_AttackSpeedEnchantLabel.text = string.Format("LV.{0}", character.AttackSpeedEnchant);
        }

        if (m_HpEnchantLabel ) {
            m_HpEnchantLabel.text = string.Format("LV.{0}", character.HPEnchant);
        }

        if (m_CriticalDamageEnchantLabel) {
            m_CriticalDamageEnchantLabel.text = string.Format("LV.{0}", character.CriticalDamageEnchant);
        }

        if (m_CriticalEnchantLabel) {
            m_CriticalEnchantLabel.text = string.Format("LV.{0}", character.CriticalRateEnchant);
        }
    }

	public void SelectAwaken(AwakenData awakenData)
	{
		if(m_character && awakenData ) {
			if(m_selectAwakenValueLabel) {
				m_selectAwakenValueLabel.text = awakenData.name;
			}
			if(m_selectAttackValueLabel) {
                // The preview removes the current awakening's bonus and adds the candidate's.
                // Attack 150 with a current TotalAttack of 30 and a candidate TotalAttack of 50
                // shows 170. With no current awakening, nothing is subtracted.
                m_selectAttackValueLabel.text = string.Format("{0}", m_character.Attack - (m_character.AwakenData ? m_character.AwakenData.TotalAttack : 0) + awakenData.TotalAttack);
			}
			if(m_selectAttackSpeedValueLabel) {
                m_selectAttackSpeedValueLabel.text = string.Format("{0:0.000}", m_character.AttackSpeed - (m_character.AwakenData ? m_character.AwakenData.TotalAttackSpeed : 0) + awakenData.TotalAttackSpeed);
			}
			if(m_selectHpValueLabel) {
                m_selectHpValueLabel.text = string.Format("{0}", m_character.HP - (m_character.AwakenData ? m_character.AwakenData.TotalHP : 0) + awakenData.TotalHP);
			}
			if(m_selectCriticalDamageValueLabel) {
                // The swap is done on the fraction before scaling to a percent, so 0.5 - 0.1 + 0.2
                // shows 60%.
                m_selectCriticalDamageValueLabel.text = string.Format("{0:0.##}%", (m_character.CriticalDamage - (m_character.AwakenData ? m_character.AwakenData.TotalCriticalDamage : 0) + awakenData.TotalCriticalDamage) * 100);
			}
			if(m_selectCriticalValueLabel) {
                m_selectCriticalValueLabel.text = string.Format("{0:0.##}%", (m_character.CriticalRate - (m_character.AwakenData ? m_character.AwakenData.TotalCriticalRate : 0) + awakenData.TotalCriticalRate) * 100);
			}

		} else {
			// Reached when Show has not stored a character yet or no candidate was given. Every
			// preview label then shows ? instead of a number.
			if(m_selectAwakenValueLabel) {
				m_selectAwakenValueLabel.text = "?";
			}
			if(m_selectAttackValueLabel ) {
				m_selectAttackValueLabel.text = "?";
			}
			if(m_selectAttackSpeedValueLabel) {
				m_selectAttackSpeedValueLabel.text = "?";
			}
			if(m_selectHpValueLabel ) {
				m_selectHpValueLabel.text = "?";
			}
			if(m_selectCriticalDamageValueLabel ) {
				m_selectCriticalDamageValueLabel.text = "?";
			}
			if(m_selectCriticalValueLabel) {
				m_selectCriticalValueLabel.text = "?";
			}
		}
	}
}
