using UnityEngine;
using Xunit;

public class CaptionTests : GameTest
{
	static void Partly(string typed, string full)
	{
		Assert.True(0 < typed.Length && typed.Length < full.Length);
		Assert.StartsWith(typed, full);
	}

	// After the title tween the boss name, then the caption are typed out; the callback runs once, 2 s later.
	[Fact]
	public void BossCaptionTypesNameAndCaptionThenCallsBackOnce()
	{
		int finished = 0;
		var tower = TowerTable.GetData(1);
		var popup = Open<BossCaptionPopup>(PopupType.BossCaptionPopup, new BossCaptionPopupData(tower, () => finished++));
		UILabel name = popup.m_typewriter[0].m_label, caption = popup.m_typewriter[1].m_label;
		string fullName = LangPack.Get(tower.BossCaptionName), fullCaption = LangPack.Get(tower.BossCaption);
		Assert.NotEqual(tower.BossCaption, fullCaption);

		Engine.Run(0.4f);
		Assert.Equal("", name.text);
		Engine.Run(0.4f);
		Partly(name.text, fullName);
		Engine.Run(1f);
		Assert.Equal(fullName, name.text);
		Partly(caption.text, fullCaption);

		Engine.Run(2.5f);
		Assert.Equal(fullCaption, caption.text);
		Assert.Equal(0, finished);
		Engine.Run(2f);
		Assert.Equal(1, finished);

		popup.TitleFinished();
		Engine.Run(6f);
		Assert.Equal(1, finished);

		// A typewriter shown again types the new text from its start.
		popup.m_typewriter[0].Show("Again", () => finished++);
		Engine.Run(0.1f);
		Partly(name.text, "Again");
		Engine.Run(0.5f);
		Assert.Equal("Again", name.text);
		Assert.Equal(2, finished);
	}

	// Each tap types the next hint; taps while typing do nothing; after the last, a tap closes and calls back.
	[Fact]
	public void ButtonGuideShowsEachHintThenCloses()
	{
		int finished = 0;
		var popup = Open<TutoriaButtonGuidePopup>(PopupType.TutoriaButtonGuidePopup, new TutoriaButtonGuidePopupData(() => finished++));
		var guides = popup.m_objects;
		Assert.True(guides[0].gameObject.activeSelf);
		Assert.False(guides[1].gameObject.activeSelf);

		for (int i = 0; i < guides.Length; i++)
		{
			string hint = LangPack.Get("TutorialButton_" + (i + 1));
			UILabel label = guides[i].m_typewriter.m_label;
			Assert.Equal("", label.text);
			popup.onClickEmpty();
			Engine.Run(0.3f);
			Partly(label.text, hint);
			popup.onClickEmpty();
			Engine.Frame();
			Partly(label.text, hint);
			Engine.Run(4f);
			Assert.Equal(hint, label.text);
			Assert.False(guides[i].m_tweenAlpha.enabled);
			if (i + 1 < guides.Length)
				Assert.True(guides[i + 1].gameObject.activeSelf);
		}

		Assert.Equal(0, finished);
		Assert.Same(popup, PopupUI.Top);
		popup.onClickEmpty();
		Assert.Equal(1, finished);
		Engine.Frame();
		Assert.False(popup);
	}
}
