using System.Linq;
using UnityEngine;
using Xunit;

public class DropTests : GameTest
{
	static ThumbnailBoxCell BoxCell(ThumbnailBoxUI hud, int boxId)
	{
		var go = new GameObject("Box" + boxId);
		go.transform.parent = hud.transform;
		var cell = go.AddComponent<ThumbnailBoxCell>();
		cell.BoxID = boxId;
		cell.m_countLabel = go.AddComponent<UILabel>();
		return cell;
	}

	// GetReward rolls gold, diamonds, a box and an item by the data's rates; shown either way, granted only when asked.
	[Fact]
	public void RewardRollsByRatesAndGrantsOnlyWhenAsked()
	{
		var hud = new GameObject("Boxes").AddComponent<ThumbnailBoxUI>();
		hud.m_cells = new[] { BoxCell(hud, 1), BoxCell(hud, 2) };
		Engine.Frame();
		var boss = UnitTable.GetData(201);
		System.Func<bool> blueBoxAndStone = () => { Random.Range(100, 200); Random.Range(5, 10); return Random.value >= 0.5f && Random.value < 0.5f; };

		SeededRolls.Seed(blueBoxAndStone);
		var shown = boss.GetReward(false);
		var effects = DropEffectManager.Instance.transform;
		Assert.Equal(4, Enumerable.Range(0, effects.childCount).Count(i => effects.GetChild(i).gameObject.activeSelf));
		Assert.Equal((0, 0, 0, 0), (Wealth.Instance.Gold, Wealth.Instance.Cash, SMUser.Instance.Boxes.Count, ItemManager.Instance.GetItemCount(1)));
		Engine.Run(1.1f);
		Assert.All(Enumerable.Range(0, effects.childCount), i => Assert.False(effects.GetChild(i).gameObject.activeSelf));

		SeededRolls.Seed(blueBoxAndStone);
		var got = boss.GetReward(true);
		Assert.Equal(4, effects.childCount);
		Assert.Equal(shown.Select(r => (r.rewardType, r.ID, r.SubID, r.Value)), got.Select(r => (r.rewardType, r.ID, r.SubID, r.Value)));
		Assert.Equal(new[] { RewardType.Gold, RewardType.Diamond, RewardType.Box, RewardType.Item }, got.Select(r => r.rewardType));
		Assert.InRange(got[0].Value, 100, 199);
		Assert.InRange(got[1].Value, 5, 9);
		Assert.Equal(((int)got[0].Value, (int)got[1].Value, 1), (Wealth.Instance.Gold, Wealth.Instance.Cash, ItemManager.Instance.GetItemCount(1)));
		var box = Assert.Single(SMUser.Instance.Boxes);
		Assert.Equal((1, 201, BoxRewardType.UnitDropRandom), (box.Data.id, box.RewardID, box.RewardType));
		Assert.Equal("1", hud.m_cells[0].m_countLabel.text);
	}

	// The DropBoxRate buff (here a potion) widens each box's chance; a reward-id-4 box gets only 5% of it.
	[Fact]
	public void DropBoxRateBuffRaisesBoxChance()
	{
		var goblin = UnitTable.GetData(101);
		int? BoxAt(float from, float to)
		{
			SeededRolls.Seed(() => { Random.Range(10, 20); Random.Range(0, 2); float roll = Random.value; return from <= roll && roll < to; });
			return goblin.GetReward(false).FirstOrDefault(r => r.rewardType == RewardType.Box)?.ID;
		}
		Assert.Equal(1, BoxAt(0.05f, 0.25f));
		Assert.Null(BoxAt(0.25f, 0.45f));

		PotionManager.Instance.AddPotion(1, 1);
		PotionManager.Instance.GetPotionWithSkillType(SkillType.DropBoxRate).isUse = true;
		Assert.Equal(2, BoxAt(0.05f, 0.25f));
		Assert.Equal(1, BoxAt(0.26f, 0.45f));
		Assert.Null(BoxAt(0.47f, 0.64f));
	}

	// A tower's drop lists take the monster's ids, then the boss's new ones.
	[Fact]
	public void TowerDropListsMergeMonsterThenBoss()
	{
		var tower = TowerTable.GetData(1);
		Assert.Equal(new[] { 2, 3, 4 }, tower.GetDropMaterialList(StageLevel.Hell));
		Assert.Equal(new[] { 1, 2 }, tower.GetDropItemList(StageLevel.Hell));
	}

	// A unit's HP is its data's; AddHP calls the death callback whenever HP ends at 0 or below.
	[Fact]
	public void AddHPCallsDeathAtZeroOrBelow()
	{
		var unit = new Unit(UnitTable.GetData(1));
		int deaths = 0;
		unit.AddHP(-99, () => deaths++);
		Assert.Equal(0, deaths);
		unit.AddHP(-1, () => deaths++);
		unit.AddHP(-5, () => deaths++);
		Assert.Equal((2, -5L, unit.UnitData.HP), (deaths, unit.CurrentHP, unit.HP));
	}

	// Rows read their rates alike under any locale; a row made with no data is empty.
	[Fact]
	public void RowsReadRatesUnderAnyLocaleAndMayBeEmpty()
	{
		var culture = System.Globalization.CultureInfo.CurrentCulture;
		System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
		try
		{
			var row = new JSONObject("{\"RewardRates\": \"0.25/0.75\", \"DropBoxRates\": \"0.25/0.75\", \"DropItemRates\": \"0.25/0.75\", \"BoxOpenMaterialRate\": \"0.25/0.75\"}");
			var rates = new[] { 0.25f, 0.75f };
			Assert.Equal(rates, new RewardPoolData(row).RewardRates);
			Assert.Equal(rates, new ShopData(row).RewardRates);
			var unit = new UnitData(row);
			Assert.Equal(new[] { rates, rates, rates }, new[] { unit.DropBoxRates, unit.DropItemRates, unit.BoxOpenMaterialRate });
		}
		finally
		{
			System.Globalization.CultureInfo.CurrentCulture = culture;
		}

		Assert.Equal((0, 0, 0), (new RewardPoolData().id, new SkillData().id, new TowerData().id));
	}
}

// Seeds UnityEngine.Random so that the next rolls pass want, which draws them in the game's order.
static class SeededRolls
{
	public static void Seed(System.Func<bool> want)
	{
		for (int seed = 0; ; seed++)
		{
			Random.InitState(seed);
			if (want())
			{
				Random.InitState(seed);
				return;
			}
		}
	}
}
