// Stand-in for NGUI: UILabel, a text widget; printedSize is measured from the text (BBCode markup left out).
using System.Text.RegularExpressions;
using UnityEngine;

public class UILabel : UIWidget
{
	static readonly Regex s_markup = new Regex(@"\[(?:[0-9a-fA-F]{6}|[0-9a-fA-F]{8}|-|/?[bisu]|/?sub|/?sup)\]");

	string m_text = "";
	int m_fontSize = 16;

	public string text { get { return m_text; } set { m_text = value ?? ""; } }


	// Each visible character is half the font size wide; each line is one font size high.
	public Vector2 printedSize
	{
		get
		{
			if (string.IsNullOrEmpty(m_text))
				return Vector2.zero;

			string[] lines = s_markup.Replace(m_text, "").Split('\n');
			int longest = 0;
			foreach (string line in lines)
				longest = System.Math.Max(longest, line.Length);
			return new Vector2(longest * m_fontSize * 0.5f, lines.Length * m_fontSize);
		}
	}
}
