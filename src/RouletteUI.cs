/*
 * Spins a roulette of eight 45-degree slots and stops it inside a chosen slot. Show writes values
 * into the labels. StartRoulette stores the target slot and resets the spin. Update then rotates
 * the transform every frame, plays a tick sound each time the slot under the z angle changes,
 * slows the wheel down, and calls the finished callback once when the angle comes to rest inside
 * the slot's inner window.
 */
using UnityEngine;
using System;

public class RouletteUI : RHMonoBehaviour
{
	public UILabel[] m_labels;
	private System.Action m_finishedCallback;

	const int START_SPEED = -1000;

	const int REWARD_COUNT = 8;

	int m_selectIndex = -1;
	float m_stopAngleRand = 0.0f;
	float m_minAngle = 0.0f;
	float m_maxAngle = 0.0f;

	float rotSpeed;
	float elTime;
	int preIndex;
	bool isPlay;
	bool lastChoice;

	public void Show(int[] values)
	{
		for (int i = 0; i < m_labels.Length; ++i)
		{
			if (i < values.Length)
			{
				m_labels[i].text = string.Format("{0}", values[i]);
			}
		}
	}

	public void StartRoulette(int index, Action finishedCallback)
	{
		m_selectIndex = index;
		m_finishedCallback = finishedCallback;
		rotSpeed = START_SPEED;
		elTime = 0;
		isPlay = true;
		lastChoice = false;
		// Gives a margin of 3 to 18 degrees, so the wheel stops at a random point that keeps clear
		// of both slot edges.
		m_stopAngleRand = UnityEngine.Random.value * 0.5f * 30.0f + 3.0f;
		m_minAngle = index * 45;
		// For the last slot, index 7, the upper bound is 360 instead of (8 % 8) * 45 = 0. For
		// index 2 the window is 90 to 135, narrowed by the margin on each side.
		m_maxAngle = m_selectIndex + 1 == REWARD_COUNT ? 360 : ((m_selectIndex + 1) % REWARD_COUNT) * 45;
		UnityEngine.Debug.Log(string.Format("m_stopAngle {0}   index {1}", m_stopAngleRand, index));
	}

	void Update()
	{
		if (isPlay)
		{
			elTime += UnityEngine.Time.deltaTime;
			int index = UnityEngine.Mathf.FloorToInt(cacheTransform.localRotation.eulerAngles.z / 45.0f);
			if (preIndex != index)
			{
				preIndex = index;
				SoundManager.instance.PlaySound(SoundManager.SoundType.effect, "roulette_arrow");
			}
				
			cacheTransform.Rotate(0.0f, 0.0f, rotSpeed * Time.deltaTime);

			if (!lastChoice)
			{
				// 1초 정도 회전
				if (1.0f < elTime)
				{
					// Speed starts at -1000 and gains 250 per second, so it reaches -100 about 3.6
					// seconds after the first second has passed.
					rotSpeed = UnityEngine.Mathf.Min(-50.0f, rotSpeed + Time.deltaTime * 250.0f);
				}

				if (-100.0f <= rotSpeed)
				{
					rotSpeed = -100.0f;
					lastChoice = true;
				}
			}

			if (lastChoice)
			{
				// In the slow phase the speed creeps from -100 toward the -50 floor, so the wheel
				// keeps turning until the angle is inside the window.
				rotSpeed = Mathf.Min(-50.0f, rotSpeed + Time.deltaTime * 10.0f);
				// eulerAngles.z is read back in the 0 to 360 range, so the window is tested on the
				// wrapped angle and not on the total rotation.
				if (m_minAngle + m_stopAngleRand <= cacheTransform.localRotation.eulerAngles.z &&
				m_maxAngle  - m_stopAngleRand >= cacheTransform.localRotation.eulerAngles.z)
				{
					isPlay = false;

					if (m_finishedCallback != null)
						m_finishedCallback();
				}
			}
		}
	}
}
