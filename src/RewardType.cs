/// <summary>
/// None is the default and Util.Parse's fallback; GainReward grants nothing for it.
/// </summary>
public enum RewardType
{
    None,
    Gold,
    Diamond,
    Item,
    Material,
    Potion,
    Box,
    TowerTicket
}
