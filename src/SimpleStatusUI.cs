/*
 * Fills optional name, HP, attack, defence and skill labels, either from raw values or from a
 * UnitData record.
 */
using UnityEngine;

public class SimpleStatusUI : MonoBehaviour
{
    public UILabel m_nameValueLabel;
    public UILabel m_hpValueLabel;
    public UILabel m_attackValueLabel;
    public UILabel m_defenceValueLabel;
    public UILabel m_skillValueLabel;

    public void Show(UnitData unitData)
    {
        // HP is cast to int before display, defence is always 0 through this overload, and the
        // skill name goes through LangPack.Get instead of being shown raw.
        Show(unitData.name, (int)unitData.HP, unitData.Attack, 0, LangPack.Get(unitData.SkillName));
    }

    public void Show(string name, int hp, int attack, int defence, string skill)
    {
        if(m_nameValueLabel) {
            m_nameValueLabel.text = name;
        }
        if(m_hpValueLabel) {
            m_hpValueLabel.text = string.Format("{0}", hp);
        }
        if( m_attackValueLabel ) {
            m_attackValueLabel.text = string.Format("{0}", attack);
        }
        if(m_defenceValueLabel ) {
            m_defenceValueLabel.text = string.Format("{0}", defence);
        }
        if(m_skillValueLabel ) {
            m_skillValueLabel.text = skill;
        }
    }
    
}
