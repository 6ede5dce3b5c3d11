/*
 * Moves the object along an arc from sunrise to sunset over journeyTime seconds and then calls the
 * finished callback. Play sets the endpoints and duration and picks a random center offset. Update
 * slerps the endpoints around that center and eases the progress with m_ac.
 */
using UnityEngine;
using Spine.Unity;

public class SlerpObject : RHMonoBehaviour
{
	public Vector3 sunrise;
	public Vector3 sunset;

	float startTime;
	public AnimationCurve m_ac = new AnimationCurve(new Keyframe(0, 0, 0, 1), new Keyframe(1, 1, 1, 0));
	public float journeyTime = 1.0F;

	System.Action m_finishedCallback;

	public enum Status { Play, None }
	Status m_status = Status.None;

	public Status status { get { return m_status; } }

	Vector3 m_centerRand;

	void Update()
	{
		if (status == Status.Play)
		{
			Vector3 center = (sunrise + sunset) * 0.5F;
			// m_centerRand.y lies between -5 and -3, so subtracting it raises the center 3 to 5
			// units above the midpoint.
			center -= m_centerRand;
			Vector3 riseRelCenter = sunrise - center;
			Vector3 setRelCenter = sunset - center;

			// The default curve eases in and out from 0 to 1. Halfway through the time, progress
			// is 0.5.
			float t = m_ac.Evaluate((Time.time - startTime) / journeyTime);
			cacheTransform.position = Vector3.Slerp(riseRelCenter, setRelCenter, t);
			cacheTransform.position += center;

			// Completion is checked after the position is set, so the callback fires on the first
			// frame past journeyTime.
			if (journeyTime < (Time.time - startTime))
			{
				m_status = Status.None;

				if (m_finishedCallback != null)
					m_finishedCallback();
			}
		}
	}

	public void Play(UnityEngine.Vector3 sunrise, UnityEngine.Vector3 sunset, float time, System.Action finishedCallback)
	{
		startTime = Time.time;
		this.sunrise = sunrise;
		this.sunset = sunset;
		journeyTime = time;
		m_centerRand = new Vector3(0.0f, Random.Range(-3.0f, -5.0f), 0.0f);
		m_finishedCallback = finishedCallback;
		m_status = Status.Play;
	}
}
