// Stand-in for NGUI: TweenPosition, tweens the transform's localPosition.
using UnityEngine;

public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	protected override void Sample(float factor)
	{
		transform.localPosition = from + (to - from) * factor;
	}
}
