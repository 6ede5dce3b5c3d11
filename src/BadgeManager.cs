/*
 * Shows or hides three badge markers and, where Spine animations are assigned, switches each
 * between a "new" and a default looping animation. Refresh restores the collect badge from a
 * PlayerPrefs flag, while the achievement and awaken badges are worked out again on every call
 * from AchievementManager and from the equipped character's next awakening recipe.
 */
using UnityEngine;

public class BadgeManager : UI_Singleton<BadgeManager>
{
	public GameObject m_collect;
	public GameObject m_achievement;
    public GameObject m_awaken;

	public Spine.Unity.SkeletonAnimation m_collectSpine;
	public Spine.Unity.SkeletonAnimation m_achievementSpine;
    const string SAVE_COLLECT_BADGE_KEY = "SAVE_COLLECT_BADGE_KEY";

    public override void Refresh ()
	{
		base.Refresh ();
		// GetInt returns 0 for a key that was never saved, so the collect badge starts hidden.
		UpdateCollect (PlayerPrefs.GetInt (SAVE_COLLECT_BADGE_KEY) == 1);
		UpdateAchievement ();
        UpdateAwaken();
	}

	public void UpdateCollect(bool b)
    {
        // The flag is written before any object is touched, so the state persists even when
        // neither object is assigned, and Refresh reads it back later.
        PlayerPrefs.SetInt (SAVE_COLLECT_BADGE_KEY, b == true ? 1 : 0);

		if (m_collect) {
			m_collect.SetActive (b);
		}

		if (m_collectSpine) {
			m_collectSpine.Initialize (true);
            m_collectSpine.state.SetAnimation (0, b == true ? "new_collect" : "dafault_collect", true);
		}
    }

	public void UpdateAchievement()
	{
		var b = AchievementManager.Instance.IsRewardAchievement ();

		if (m_achievement) {
			m_achievement.SetActive (b);
		}

		if (m_achievementSpine) {
			m_achievementSpine.Initialize (true);
			m_achievementSpine.state.SetAnimation (0, b == true ? "new_archivement" : "dafault_archivement", true);
		}
    }

    public void UpdateAwaken()
    {
        var b = false;
        if (SMUser.Instance.EquipCharacter) {

            var awakenData = AwakenTable.GetData(SMUser.Instance.EquipCharacter.AwakenData.Next);
            if( awakenData )
            {
                // The badge shows only when the character has a next awakening step and the
                // inventory holds the materials for that step's recipe.
                b = InventoryManager.Instance.CheckMaterialWithRecipe(RecipeTable.GetData(awakenData.RecipeID), false);
            }
        }

        if (m_awaken)
        {
            m_awaken.SetActive(b);
        }
    }
}
