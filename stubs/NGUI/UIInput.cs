// Stand-in for NGUI: UIInput, a text field; value is what the player typed.
using UnityEngine;

public class UIInput : MonoBehaviour
{
	string m_value = "";

	public string value { get { return m_value; } set { m_value = value ?? ""; } }
}
