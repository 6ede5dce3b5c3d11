/// <summary>
/// An unopened box. For Fixed, RewardID is the reward; for UnitDropRandom it is the unit whose
/// box-open materials decide the content.
/// </summary>
public class Box : Nullable
{
	public Box(BoxData data, int rewardId, BoxRewardType type)
	{
		Data = data;
		RewardID = rewardId;
		RewardType = type;
	}

	public BoxData Data { get; private set; }
	public int RewardID { get; private set; }
	public BoxRewardType RewardType { get; private set; }
}
