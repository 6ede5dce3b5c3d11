/// <summary>
/// Fixed: the box holds a set reward. UnitDropRandom: its content is rolled from the dropping
/// unit's box-open materials.
/// </summary>
public enum BoxRewardType
{
    None,
    Fixed,
    UnitDropRandom
}
