/// <summary>
/// Util.Parse gives None for unknown names; Attack is the default value.
/// </summary>
public enum SkillType
{
    Attack,
    AttackSpeed,
    HP,
    CriticalDamage,
    CriticalRate,
    DropBoxRate,
    None
}
