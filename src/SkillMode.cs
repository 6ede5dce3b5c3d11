/// <summary>
/// Util.Parse gives None for unknown names; Passive is the default value.
/// </summary>
public enum SkillMode
{
    Passive,
    Active,
    None
}
