/// <summary>
/// All: every entry of a reward pool is granted. Random: one entry is picked by RewardRates.
/// </summary>
public enum RewardOperationType
{
    All,
    Random
}
