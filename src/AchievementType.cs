/// <summary>
/// Kinds of achievement counter; AchievementManager saves members by name.
/// </summary>
public enum AchievementType
{
    MakeWeapon
}
