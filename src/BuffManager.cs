using UnityEngine;
using System.Collections.Generic;

public class BuffManager : DH_Singleton<BuffManager> {

    /// <summary>
    /// Sums one stat from three sources: every matching skill on the equipped weapon, the
    /// collection bonus, and an active potion only while in the Lobby.
    /// </summary>
    public float GetBuffValue(SkillType type)
    {
        float value = 0f;

        if (SMUser.Instance.EquipCharacter && SMUser.Instance.EquipCharacter.equipWeapon) {

            List<Skill> skills = SMUser.Instance.EquipCharacter.equipWeapon.Skills;
            for (int i = 0; i < skills.Count; i++) {

                if (skills[i].SkillData.skillType == type) {
                    value += skills[i].Value;
                }
            }
            skills = null;
        }

        if( CollectManager.Instance.Skills.ContainsKey(type) ) {
            value += CollectManager.Instance.Skills[type].Value;
        }

        // Potions count only in the Lobby, where units are fought, so values read in other scenes
        // leave out potion buffs.
        if (SceneTransitionManager.Instance.scene == SceneTransitionManager.Scene.Lobby) {

            Potion p = PotionManager.Instance.GetPotionWithSkillType(type);
            if (p && p.isUse) {
                value += p.Data.Value;
            }
            p = null;
        }
        return value;
    }
}
