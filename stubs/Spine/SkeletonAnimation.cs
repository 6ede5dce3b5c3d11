// Stand-in for spine-unity: SkeletonAnimation (with what its SkeletonRenderer base offers), ISkeletonAnimation
// and UpdateBonesDelegate. Each Update advances the AnimationState and raises UpdateLocal. Nothing is drawn;
// the MeshRenderer's bounds are a 1x1 square on the object, scaled by its transform.
using UnityEngine;

namespace Spine.Unity
{
	public delegate void UpdateBonesDelegate(ISkeletonAnimation animated);

	public interface ISkeletonAnimation
	{
		event UpdateBonesDelegate UpdateLocal;
		Skeleton Skeleton { get; }
	}

	[RequireComponent(typeof(MeshRenderer))]
	public class SkeletonAnimation : MonoBehaviour, ISkeletonAnimation
	{
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName;

		[System.NonSerialized] public Spine.AnimationState state;
		[System.NonSerialized] public Skeleton skeleton;

		public event UpdateBonesDelegate UpdateLocal;

		public Skeleton Skeleton
		{
			get
			{
				Initialize(false);
				return skeleton;
			}
		}

		void Awake()
		{
			Initialize(false);
		}

		// Builds a fresh skeleton and AnimationState (handlers on the old state are dropped); without
		// overwrite an initialised component is left as it is.
		public void Initialize(bool overwrite)
		{
			if (skeleton != null && !overwrite)
				return;

			skeleton = new Skeleton();
			state = new Spine.AnimationState();
			UpdateBounds();
		}

		void Update()
		{
			if (state == null)
				return;

			state.Update(Time.deltaTime);
			if (UpdateLocal != null)
				UpdateLocal(this);
			UpdateBounds();
		}

		void UpdateBounds()
		{
			MeshRenderer meshRenderer = GetComponent<MeshRenderer>();
			if (meshRenderer == null)
				return;

			Vector3 a = transform.TransformPoint(new Vector3(-0.5f, -0.5f, 0f));
			Vector3 b = transform.TransformPoint(new Vector3(0.5f, 0.5f, 0f));
			Vector3 c = transform.TransformPoint(new Vector3(-0.5f, 0.5f, 0f));
			Vector3 d = transform.TransformPoint(new Vector3(0.5f, -0.5f, 0f));
			float sizeX = System.Math.Max(System.Math.Abs(b.x - a.x), System.Math.Abs(d.x - c.x));
			float sizeY = System.Math.Max(System.Math.Abs(b.y - a.y), System.Math.Abs(d.y - c.y));
			meshRenderer.bounds = new Bounds(transform.position, new Vector3(sizeX, sizeY, 0f));
		}
	}
}
