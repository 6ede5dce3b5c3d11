/*
 * Two small result records: PurchaseResult holds a reward type, an id and an integer value, and
 * RewardResult holds a type, an id, a sub id, a float value and a box reward type that defaults to
 * None. Their properties are set only by the constructor or a subclass.
 */
using UnityEngine;
using System;


public class PurchaseResult : Nullable
{
	public PurchaseResult(RewardType type, int id, int value)
	{
		RewardType = type;
		ID = id;
		Value = value;
	}

	public RewardType RewardType { get; protected set; }
	public int ID { get; protected set; }
	public int Value { get; protected set; }

}

public class RewardResult : Nullable
{
	/// <summary>
	/// Unlike the properties, this field and boxRewardType are public and can be changed after
	/// construction.
	/// </summary>
	public RewardType rewardType = RewardType.None;
	public BoxRewardType boxRewardType = BoxRewardType.None;

	public RewardResult(RewardType type, int id, int subid, float v, BoxRewardType boxRewardType = BoxRewardType.None)
	{
		rewardType = type;
		ID = id;
		SubID = subid;
		Value = v;
		this.boxRewardType = boxRewardType;
	}

	public int ID { get; protected set; }
	public int SubID { get; protected set; }
	public float Value { get; protected set; }
}
