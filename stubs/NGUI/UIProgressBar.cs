// Stand-in for NGUI: UIProgressBar, a bar whose value stays within [0, 1].
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	float m_value = 1f;

	public float value { get { return m_value; } set { m_value = System.Math.Clamp(value, 0f, 1f); } }
}
