using Spine.Unity;
using UnityEngine;
using Xunit;

public class EffectTests : GameTest
{
	static int Active(Transform parent)
	{
		int count = 0;
		for (int i = 0; i < parent.childCount; i++)
			if (parent.GetChild(i).gameObject.activeSelf)
				count++;
		return count;
	}

	// Skill (particle) and critical (Spine) effects are pooled: busy ones add objects, finished ones hide and are reused.
	[Fact]
	public void UnitEffectsArePooledAndHideWhenDone()
	{
		var manager = new GameObject("Unit").AddComponent<UnitEffectManager>();
		manager.m_bottom = new GameObject("Bottom").transform;
		var skill = new Skill(SkillTable.GetData(1), 5f, 1f);

		manager.Show(skill);
		Engine.Run(0.5f);
		manager.Show(skill);
		manager.ShowCriticalEffect();
		manager.ShowCriticalEffect();
		Assert.Equal(2, Active(manager.m_bottom));
		Assert.Equal(2, Active(manager.transform));

		Engine.Run(0.6f);
		Assert.Equal(1, Active(manager.m_bottom));
		Engine.Run(0.6f);
		Assert.Equal(0, Active(manager.m_bottom));
		Assert.Equal(0, Active(manager.transform));
		Assert.Equal(SkillEffect.Status.Cache, manager.m_bottom.GetChild(0).GetComponent<SkillEffect>().status);

		manager.Show(skill);
		manager.ShowCriticalEffect();
		Assert.Equal(2, manager.m_bottom.childCount);
		Assert.Equal(2, manager.transform.childCount);
		Assert.Equal(1, Active(manager.m_bottom));
		Assert.Equal(1, Active(manager.transform));
	}

	// A touch effect shows at the point and hides when its animation completes.
	[Fact]
	public void TouchEffectHidesOnComplete()
	{
		var go = new GameObject("Touch");
		var touch = go.AddComponent<TouchEffect>();
		touch.m_spine = go.AddComponent<SkeletonAnimation>();
		go.SetActive(false);
		touch.Show(new Vector3(3f, 2f, 0f));
		Assert.True(go.activeSelf);
		Assert.Equal(new Vector3(3f, 2f, 0f), go.transform.position);
		Engine.Run(0.9f);
		Assert.Equal(TouchEffect.Status.Show, touch.status);
		Engine.Run(0.2f);
		Assert.False(go.activeSelf);
		Assert.Equal(TouchEffect.Status.Hide, touch.status);
	}

	// The follower stays at the bone's world X as the skeleton moves; its Y is its own.
	[Fact]
	public void SkeletonFollowTracksBoneX()
	{
		var spine = new GameObject("Spine").AddComponent<SkeletonAnimation>();
		spine.transform.position = new Vector3(3f, 1f, 2f);
		spine.transform.localScale = new Vector3(2f, 2f, 1f);
		spine.Skeleton.FindBone("hip").worldX = 1.5f;
		var target = new GameObject("Shadow").transform;
		target.position = new Vector3(0f, -4f, 0f);
		var follow = new GameObject("Follow").AddComponent<SkeletonFollow>();
		follow.m_spine = spine;
		follow.boneName = "hip";
		follow.m_trans = target;

		Engine.Frame();
		Assert.Equal(new Vector3(6f, -4f, 2f), target.position);
		spine.transform.position = new Vector3(-1f, 5f, 2f);
		Engine.Frame();
		Assert.Equal(new Vector3(2f, -4f, 2f), target.position);

		// A destroyed follower no longer moves its target.
		Object.Destroy(follow);
		Engine.Frame();
		spine.transform.position = new Vector3(3f, 5f, 2f);
		Engine.Frame();
		Assert.Equal(new Vector3(2f, -4f, 2f), target.position);
	}

	// SetInfo takes the model's size and offset from the renderer's bounds and sizes a trigger collider.
	[Fact]
	public void SkeletonRenderSizeReadsRendererBounds()
	{
		var spine = new GameObject("Model").AddComponent<SkeletonAnimation>();
		spine.transform.position = new Vector3(1f, 1f, 0f);
		spine.transform.localScale = new Vector3(2f, 3f, 1f);
		Engine.Frame();
		var size = new GameObject("Unit").AddComponent<SkeletonRenderSize>();
		size.transform.position = new Vector3(4f, 0f, 0f);

		size.SetInfo(spine);
		Assert.Equal(new Vector3(2f, 3f, 1f), size.modelScale);
		Assert.Equal(new Vector2(0f, -0.1f), size.modelOffset);
		Assert.Equal(3f, size.leftXPos);
		Assert.Equal(5f, size.rightXPos);
		var collider = size.GetComponent<CircleCollider2D>();
		Assert.True(collider.isTrigger);
		Assert.Equal(0.8f, collider.radius, 4);

		// Flipping mirrors the offset once, however often the flipped scale is set.
		collider.offset = new Vector2(0.5f, -0.1f);
		size.SetInfo(collider);
		size.SetScale(2f, true);
		size.SetScale(2f, true);
		Assert.Equal(new Vector2(-2f, -0.4f), collider.offset);
	}

	// The tower button ignores clicks until its delay has run down.
	[Fact]
	public void TowerActionButtonWaitsItsDelay()
	{
		var go = new GameObject("Action");
		var button = go.AddComponent<TowerActionButton>();
		button.m_progressBar = go.AddComponent<UIProgressBar>();
		button.m_coverObject = new GameObject("Cover");
		button.delay = 0.5f;
		int clicks = 0;
		button.OnClick = () => clicks++;

		button.onClick();
		Assert.Equal(1, clicks);
		button.ShowDelayAnimation();
		Engine.Run(0.4f);
		button.onClick();
		Assert.Equal(1, clicks);
		Assert.True(button.m_coverObject.activeSelf);
		Engine.Run(0.2f);
		button.onClick();
		Assert.Equal(2, clicks);
		Assert.False(button.m_coverObject.activeSelf);
	}

	// The parallax manager plays every node but the ignored ones, and stops them all.
	[Fact]
	public void ParallaxPlaysAllButIgnoredNodes()
	{
		var manager = new GameObject("Parallax").AddComponent<SMParallaxManager>();
		var near = new GameObject("Near").AddComponent<ParallaxNode>();
		var far = new GameObject("Far").AddComponent<ParallaxNode>();
		far.m_speed = 50f;
		manager.m_parallaxNodes = new AbstractParallaxNode[] { near, far };
		manager.m_ignoreParallaxNodes = new AbstractParallaxNode[] { far };
		Engine.Frame();

		manager.Play(Lorneren.Direction.Left, true, 2f);
		Engine.Run(0.5f);
		Assert.Equal(-100f, near.transform.localPosition.x, 1);
		Assert.Equal(0f, far.transform.localPosition.x);

		manager.Play(Lorneren.Direction.Right, false, 1f);
		Engine.Run(0.5f);
		Assert.Equal(-50f, near.transform.localPosition.x, 1);
		Assert.Equal(25f, far.transform.localPosition.x, 1);
		manager.Stop();
		Engine.Run(0.5f);
		Assert.Equal(-50f, near.transform.localPosition.x, 1);
	}

	// A platform-only object hides itself on any other platform.
	[Fact]
	public void PlatformVisibleHidesOnOtherPlatform()
	{
		var android = new GameObject("Android").AddComponent<PlatformVisible>();
		var ios = new GameObject("IOS").AddComponent<PlatformVisible>();
		ios.platform = RuntimePlatform.IPhonePlayer;
		Engine.Frame();
		Assert.True(android.gameObject.activeSelf);
		Assert.False(ios.gameObject.activeSelf);
	}
}
