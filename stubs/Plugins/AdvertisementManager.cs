// Stand-in for the rewarded-video ad plug-in: a video "plays" and completes on the next frame, watched.
using System;
using System.Collections;
using SA.Common.Pattern;

public class AdvertisementManager : Singleton<AdvertisementManager>
{
	public void ShowRewardBasedVideo(Action<bool> onDone)
	{
		StartCoroutine(PlayVideo(onDone));
	}

	IEnumerator PlayVideo(Action<bool> onDone)
	{
		yield return null;
		if (onDone != null)
			onDone(true);
	}
}
