/*
 * Exercises small UI widgets: tabbed popups, character, awakening and unit panels, a typing
 * bubble, the item aligner and the sprite animation. Widgets not opened as popups are assembled by
 * hand from bare GameObjects. Time is driven with Engine.Run and Engine.Frame before each
 * assertion reads labels, sprite names or positions.
 */
using UnityEngine;
using Xunit;

public class WidgetTests : GameTest
{
	static GameObject Child(string name, Transform parent)
	{
		var go = new GameObject(name);
		go.transform.parent = parent;
		return go;
	}

	/// <summary>
	/// Adds T to a new object. For each public UILabel field it creates a child named after the
	/// field and assigns that child's label, so the panel's Show methods have labels to write into.
	/// Fields of other types stay unset.
	/// </summary>
	static T WithLabels<T>() where T : Component
	{
		var ui = new GameObject(typeof(T).Name).AddComponent<T>();
		foreach (var field in typeof(T).GetFields())
			if (field.FieldType == typeof(UILabel))
				field.SetValue(ui, Child(field.Name, ui.transform).AddComponent<UILabel>());
		return ui;
	}

	static string[] Texts(Component ui)
	{
		return System.Array.ConvertAll(ui.GetComponentsInChildren<UILabel>(true), label => label.text);
	}

	// A help book tab shows its page from the language's image set.
	[Fact]
	public void HelpBookTabShowsPageOfLanguage()
	{
		// In English the pages come from the help_eng_ set. Clicking the tab at index 2 shows page
		// 3 and turns that tab's sprite to tab_on.
		var english = Open<HelpBookPopup>(PopupType.HelpBookPopup);
		Engine.Run(0.3f);
		Assert.True(english.m_layer.activeSelf);
		Assert.Equal("help_eng_1", english.m_uiTexture.mainTexture.name);
		english.m_toogleButtonB.m_buttons[2].SendMessage("OnClick");
		Assert.Equal("help_eng_3", english.m_uiTexture.mainTexture.name);
		Assert.Equal("tab_on", english.m_toogleButtonB.m_buttons[2].spriteName);

		// Set back in finally so a failed assertion cannot leave later tests in Korean, whose
		// pages drop the eng_ part.
		LangPack.langType = LangPack.LangType.korea;
		try
		{
			var korean = Open<HelpBookPopup>(PopupType.HelpBookPopup);
			Engine.Run(0.3f);
			Assert.Equal("help_1", korean.m_uiTexture.mainTexture.name);
			korean.m_toogleButtonB.m_buttons[1].SendMessage("OnClick");
			Assert.Equal("help_2", korean.m_uiTexture.mainTexture.name);
		}
		finally
		{
			LangPack.langType = LangPack.LangType.english;
		}
	}

	// An achievement tab shows only its layer, above the popup.
	[Fact]
	public void AchievementTabShowsOnlyItsLayer()
	{
		var popup = Open<AchievementPopup>(PopupType.AchievementPopup);
		GameObject first = popup.m_layers[0].gameObject, second = popup.m_layers[1].gameObject;
		Assert.True(first.activeSelf);
		Assert.False(second.activeSelf);

		popup.m_menus.m_buttons[1].SendMessage("OnClick");
		Assert.False(first.activeSelf);
		Assert.True(second.activeSelf);
		Assert.Equal(popup.LowDepth + 2, popup.m_layers[1].m_panel.depth);
		popup.m_menus.m_buttons[0].SendMessage("OnClick");
		Assert.True(first.activeSelf);
		Assert.False(second.activeSelf);
	}

	// The panels show the character's, the next awakening's and a unit's values; a bubble types its text.
	[Fact]
	public void PanelsShowCharacterAwakeningAndUnit()
	{
		var character = SMUser.Instance.EquipCharacter;
		var next = AwakenTable.GetData(character.AwakenData.Next);

		var simple = WithLabels<SimpleCharacterUI>();
		simple.m_spine = Child("Spine", simple.transform).AddComponent<Spine.Unity.SkeletonAnimation>();
		simple.m_auraSpine = Child("Aura", simple.transform).AddComponent<Spine.Unity.SkeletonAnimation>();
		// The current awakening shows its name and description with the aura hidden. The next one
		// turns the aura on with its own skin.
		simple.Show(character);
		Assert.Equal(new[] { character.AwakenData.name, character.AwakenData.descript }, Texts(simple));
		Assert.Equal(character.AwakenData.Skin, simple.m_spine.initialSkinName);
		Assert.False(simple.m_auraSpine.gameObject.activeSelf);
		simple.Show(next);
		Assert.Equal(next.name, simple.m_nameLabel.text);
		Assert.True(simple.m_auraSpine.gameObject.activeSelf);
		Assert.Equal(next.Aura, simple.m_auraSpine.initialSkinName);

		var status = WithLabels<StatusUI>();
		// Selecting before any character is shown leaves the selected attack as ?.
		status.SelectAwaken(next);
		Assert.Equal("?", status.m_selectAttackValueLabel.text);
		status.Show(character);
		status.SelectAwaken(next);
		Assert.Equal(new[] { "Apprentice", "10", "1.000", "100", "150%", "5%", "", "LV.0", "LV.0", "LV.0", "LV.0", "LV.0",
			"Knight", "30", "1.100", "300", "170%", "10%" }, Texts(status));
		// With a character built from no awakening data, selecting still fills the selected attack
		// with the next awakening's 30.
		status.Show(new SMCharacter((AwakenData)null));
		status.SelectAwaken(next);
		Assert.Equal("30", status.m_selectAttackValueLabel.text);

		var unit = WithLabels<SimpleStatusUI>();
		unit.Show(UnitTable.GetData(101));
		Assert.Equal(new[] { "Goblin", "500", "10", "0", "Slash" }, Texts(unit));

		var bubble = WithLabels<SpeechBubbleUI>();
		bubble.m_typewriter = bubble.gameObject.AddComponent<Typewriter>();
		bubble.m_typewriter.m_label = bubble.m_label;
		bubble.gameObject.SetActive(false);
		int done = 0;
		bubble.Show("Hello there", () => done++);
		Assert.True(bubble.gameObject.activeSelf);
		// After 0.2 seconds, three of the eleven characters are typed. Another second finishes the
		// text, and the done callback runs exactly once.
		Engine.Run(0.2f);
		Assert.Equal("Hel", bubble.m_label.text);
		Engine.Run(1f);
		Assert.Equal("Hello there", bubble.m_label.text);
		Assert.Equal(1, done);
	}

	static AlignItem Item(Transform parent, AlignItem.ItemType type, float width)
	{
		var item = Child(type.ToString(), parent).AddComponent<AlignItem>();
		item.Type = type;
		item.FixedSize = new Vector2(width, 0);
		// Every item starts at x 999, y 7, so the tests can tell placed items from untouched ones
		// and see that y is kept.
		item.transform.localPosition = new Vector3(999, 7, 0);
		return item;
	}

	static float[] Xs(params AlignItem[] items)
	{
		return System.Array.ConvertAll(items, item => item.transform.localPosition.x);
	}

	// Active items are laid out left, centre or right with the margin; inactive ones stay where they are.
	[Fact]
	public void AlignPlacesActiveItemsWithMargin()
	{
		var root = new GameObject("Align");
		// Activated only after every item is listed. Positions are read after activation and one
		// frame.
		root.SetActive(false);
		var align = root.AddComponent<AlignTools>();
		align.defaultAlign = AlignTools.Align.Left;
		align.margin = 30;
		var sprite = Item(root.transform, AlignItem.ItemType.Sprite, 0);
		sprite.gameObject.AddComponent<UISprite>().width = 100;
		var hidden = Item(root.transform, AlignItem.ItemType.Fixed, 80);
		hidden.gameObject.SetActive(false);
		var fixedItem = Item(root.transform, AlignItem.ItemType.Fixed, 60);
		var table = Item(root.transform, AlignItem.ItemType.SpriteTable, 0);
		table.gameObject.AddComponent<SpriteTable>();
		Child("A", table.transform).AddComponent<UISprite>().width = 20;
		Child("B", table.transform).AddComponent<UISprite>().width = 30;
		Child("C", table.transform).AddComponent<UISprite>().width = 500;
		table.transform.GetChild(2).gameObject.SetActive(false);
		align.AlignItems.AddRange(new[] { sprite, hidden, fixedItem, table });

		root.SetActive(true);
		Engine.Frame();
		// Left starts at 0 with a 30 margin between items. The 100-wide sprite centres at 50, and
		// the 60-wide fixed item spans 130 to 190, so 160. The table counts only its active
		// sprites, 20 + 30, spanning 220 to 270, so 245. The hidden item takes no room.
		Assert.Equal(new[] { 50f, 160f, 245f }, Xs(sprite, fixedItem, table));
		Assert.Equal(7f, table.transform.localPosition.y);
		align.SetAllign(AlignTools.Align.Center);
		Engine.Frame();
		// Center shifts the 270-wide row left by half, 135, so 50 becomes -85.
		Assert.Equal(new[] { -85f, 25f, 110f }, Xs(sprite, fixedItem, table));
		align.SetAllign(AlignTools.Align.Right);
		Engine.Frame();
		// Right shifts by the full 270. The hidden item is still at its start position.
		Assert.Equal(new[] { -220f, -110f, -25f }, Xs(sprite, fixedItem, table));
		Assert.Equal(new Vector3(999, 7, 0), hidden.transform.localPosition);

		// A collider item is sized by its 2D box on both axes.
		var box = Item(root.transform, AlignItem.ItemType.Collider, 0);
		// The 40-wide box follows the table at 270 + 30 = 300 to 340, centred at 320.
		box.gameObject.AddComponent<BoxCollider2D>().size = new Vector2(40, 10);
		align.AlignItems.Add(box);
		align.SetAllign(AlignTools.Align.Left);
		Engine.Frame();
		Assert.Equal(new[] { 50f, 160f, 245f, 320f }, Xs(sprite, fixedItem, table, box));
	}

	static AutoNguiSpriteAnim Anim(AutoNguiSpriteAnim.PlayMode mode, string defaultName)
	{
		var go = new GameObject("Anim");
		go.AddComponent<UISprite>();
		var anim = go.AddComponent<AutoNguiSpriteAnim>();
		anim.m_playMode = mode;
		anim.prefix = "p_";
		anim.spriteList = new[] { "a", "b", "c" };
		anim.speed = 100;
		anim.defaultSpriteName = defaultName;
		return anim;
	}

	static string[] Frames(AutoNguiSpriteAnim anim, int count)
	{
		var names = new string[count];
		for (int i = 0; i < count; i++)
		{
			Engine.Frame(0.06f);
			names[i] = anim.GetComponent<UISprite>().spriteName;
		}
		return names;
	}

	// An Auto animation advances a frame every speed ms and stops after one pass; Stop shows the default.
	[Fact]
	public void SpriteAnimAdvancesAtSpeedAndStopShowsDefault()
	{
		var anim = Anim(AutoNguiSpriteAnim.PlayMode.Auto, "");
		// At 100 ms per image and 0.06-second frames, each image holds for about two samples.
		// After one pass it stays on p_c and stops playing.
		Assert.Equal(new[] { "p_b", "p_b", "p_c", "p_c", "p_c", "p_c", "p_c" }, Frames(anim, 7));
		Assert.False(anim.IsPlaying);
		anim.defaultSpriteName = "idle";
		anim.Stop();
		Assert.False(anim.IsPlaying);
		Assert.Equal("idle", anim.GetComponent<UISprite>().spriteName);
	}

	// Start shows the default when set; Once shows one image until stopped, Loop stops
	// after LoopCount loops.
	[Fact]
	public void SpriteAnimOnceAndLoopStopAsWritten()
	{
		var once = Anim(AutoNguiSpriteAnim.PlayMode.Once, "idle");
		var loop = Anim(AutoNguiSpriteAnim.PlayMode.Loop, "");
		loop.LoopCount = 1;
		// Once starts on its default, idle, and is not playing, while Loop already shows p_a.
		Assert.Equal(new[] { "idle", "idle" }, Frames(once, 2));
		Assert.Equal("p_a", loop.GetComponent<UISprite>().spriteName);
		Assert.False(once.IsPlaying);

		once.Play();
		// Once holds p_a across all six samples until Stop puts idle back.
		Assert.Equal(new[] { "p_a", "p_a", "p_a", "p_a", "p_a", "p_a" }, Frames(once, 6));
		once.Stop();
		Assert.Equal("idle", once.GetComponent<UISprite>().spriteName);
		loop.Play();
		// With LoopCount 1 the loop runs a, b, c twice, holds c one sample longer at the end, then
		// stops.
		Assert.Equal(new[] { "p_a", "p_b", "p_b", "p_c", "p_c", "p_a", "p_a", "p_b", "p_b", "p_c", "p_c", "p_c" }, Frames(loop, 12));
		Assert.False(loop.IsPlaying);
	}
}
