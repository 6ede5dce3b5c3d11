/*
 * Xunit tests of BoxResultManager on a scene built by hand in the constructor: a pool parent at
 * the origin, two box transforms, counters placed at y = 4, and an inactive item template carrying
 * two sprites and a SlerpObject. A test calls Show, which puts an icon under the pool at a box,
 * then Land steps frames until the icon hides. Positions are compared with AssertNear.
 */
using UnityEngine;
using Xunit;

public class BoxResultTests : GameTest
{
	readonly BoxResultManager m_manager;
	readonly Transform m_pool;

	public BoxResultTests()
	{
		// A fixed seed makes the flight paths, and so the number of frames Land needs, repeat from
		// run to run.
		Random.InitState(7);
		var root = new GameObject("BoxResult").transform;
		m_manager = root.gameObject.AddComponent<BoxResultManager>();
		// Icons are created under the pool, so its childCount is the number of icons made so far.
		m_manager.m_parent = m_pool = Child("Pool", root, 0f, 0f).transform;
		// Index 0 is the blue box at (-2, -3) and index 1 the yellow box at (2, -3); the tests
		// pair BoxType.Blue with 0 and Yellow with 1.
		m_manager.m_boxTransforms = new[] { Child("BlueBox", root, -2f, -3f).transform, Child("YellowBox", root, 2f, -3f).transform };
		m_manager.m_goldScaleObject = Counter("Gold", root, -4f);
		m_manager.m_cachScaleObject = Counter("Dia", root, -2f);
		m_manager.m_towerTicketScaleObject = Counter("Ticket", root, 0f);
		m_manager.m_inventoryScaleObject = Counter("Inventory", root, 2f);
		m_manager.m_potionScaleObjects = new[] { Counter("Potion1", root, 4f), Counter("Potion2", root, 6f) };

		var item = new GameObject("Item");
		var icon = item.AddComponent<BoxResultObject>();
		icon.m_wealthSprite = Child("Wealth", item.transform, 0f, 0f).AddComponent<UISprite>();
		icon.m_materialSprite = Child("Material", item.transform, 0f, 0f).AddComponent<UISprite>();
		icon.m_slerpObject = item.AddComponent<SlerpObject>();
		item.SetActive(false);
		m_manager.m_itemObject = item;
		Engine.Frame();
	}

	static GameObject Child(string name, Transform parent, float x, float y)
	{
		var go = new GameObject(name);
		// The parent is set before the position, so the world coordinates given are converted to
		// local ones under the parent.
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, 0f);
		return go;
	}

	static ScaleObject Counter(string name, Transform parent, float x)
	{
		var go = Child(name, parent, x, 4f);
		var counter = go.AddComponent<ScaleObject>();
		counter.m_tweenScale = go.AddComponent<TweenScale>();
		// Disabled at the start, so a counter's bounce can be detected by this tween becoming
		// enabled.
		counter.m_tweenScale.enabled = false;
		return counter;
	}

	BoxResultObject Icon(int i)
	{
		return m_pool.GetChild(i).GetComponent<BoxResultObject>();
	}

	static void Land(BoxResultObject icon)
	{
		// At most 150 frames; an icon still active after them fails the test, and a landed icon
		// must report Status.Hide.
		for (int i = 0; i < 150 && icon.gameObject.activeSelf; i++)
			Engine.Frame();
		Assert.False(icon.gameObject.activeSelf);
		Assert.Equal(BoxResultObject.Status.Hide, icon.status);
	}

	static void AssertNear(Vector3 expected, Vector3 actual)
	{
		Vector3 d = expected - actual;
		// Squared distance below 1e-4 means the points are within 0.01 units of each other.
		Assert.True(d.x * d.x + d.y * d.y + d.z * d.z < 1e-4f);
	}

	// An icon pops at the box, flies to its counter, which bounces; the next reward reuses the icon.
	[Fact]
	public void IconFliesFromBoxToCounterAndIsReused()
	{
		var gold = m_manager.m_goldScaleObject;
		BoxResultManager.Instance.Show(RewardType.Gold, BoxType.Blue, 0);
		var icon = Icon(0);
		Assert.True(icon.gameObject.activeSelf);
		AssertNear(m_manager.m_boxTransforms[0].position, icon.transform.position);
		Assert.True(icon.m_wealthSprite.gameObject.activeSelf);
		Assert.Equal("gold", icon.m_wealthSprite.spriteName);

		Land(icon);
		AssertNear(gold.transform.position, icon.transform.position);
		Assert.True(gold.m_tweenScale.enabled);
		Assert.False(m_manager.m_inventoryScaleObject.m_tweenScale.enabled);

		BoxResultManager.Instance.Show(RewardType.Material, BoxType.Yellow, 1);
		// The first icon has landed and is inactive, so it is reused and the pool stays at one
		// child.
		Assert.Equal(1, m_pool.childCount);
		AssertNear(m_manager.m_boxTransforms[1].position, icon.transform.position);
		Assert.False(icon.m_wealthSprite.gameObject.activeSelf);
		Assert.Equal(MaterialTable.GetData(1).IconFileName, icon.m_materialSprite.spriteName);
		Land(icon);
		AssertNear(m_manager.m_inventoryScaleObject.transform.position, icon.transform.position);
		Assert.True(m_manager.m_inventoryScaleObject.m_tweenScale.enabled);
	}

	// Rewards at the same time get their own icons; a potion flies to its id's counter; a reward with no counter shows nothing.
	[Fact]
	public void PoolGrowsOnlyWhileIconsAreBusy()
	{
		// Both rewards are shown before either lands, so each needs its own icon.
		m_manager.Show(RewardType.Potion, BoxType.Blue, 2);
		m_manager.Show(RewardType.Diamond, BoxType.Yellow, 0);
		Assert.Equal(2, m_pool.childCount);
		Assert.Equal(PotionTable.GetData(2).IconFileName, Icon(0).m_materialSprite.spriteName);
		Land(Icon(0));
		Land(Icon(1));
		// Per this test, potion id 2 flies to the counter at index 1 of m_potionScaleObjects.
		AssertNear(m_manager.m_potionScaleObjects[1].transform.position, Icon(0).transform.position);
		AssertNear(m_manager.m_cachScaleObject.transform.position, Icon(1).transform.position);

		// Box has no counter: no new icon is made and the reused one stays inactive.
		m_manager.Show(RewardType.Box, BoxType.Blue, 1);
		Assert.Equal(2, m_pool.childCount);
		Assert.False(Icon(0).gameObject.activeSelf);
	}
}
