/*
 * Keeps m_trans level with a named Spine bone along x. After every local skeleton update, the
 * bone's x is converted from the skeleton's space to world space. m_trans keeps its own y, and z
 * is copied from the skeleton's object.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class SkeletonFollow : MonoBehaviour
{
	public SkeletonAnimation m_spine;
	public string boneName;
	private Bone bone;
	public Vector3 targetPosition;
	public Transform m_trans;
	private Transform m_spineTrans;

	// Use this for initialization
	void Start()
	{
		bone = m_spine.Skeleton.FindBone(boneName);
		// The handler is removed in OnDestroy, so the skeleton does not call into a destroyed
		// object.
		m_spine.UpdateLocal += SkeletonAnimation_UpdateLocal;
	}

	void OnDestroy()
	{
		if (m_spine)
			m_spine.UpdateLocal -= SkeletonAnimation_UpdateLocal;
	}

	void SkeletonAnimation_UpdateLocal(ISkeletonAnimation animated)
	{
		if (null == m_spineTrans && m_spine)
		{
			m_spineTrans = m_spine.transform;
		}

		var newPosition = m_spineTrans.TransformPoint(new Vector3(bone.worldX, 0, 0));
		newPosition.y = m_trans.position.y;
		newPosition.z = m_spineTrans.position.z;
		m_trans.position = newPosition;
	}
}
