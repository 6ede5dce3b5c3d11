/*
 * Tracks the horizontal extent and center offset of a Spine skeleton model relative to this
 * object's transform, and keeps a trigger circle collider sized to match. SetInfo either measures
 * the skeleton renderer's bounds or rebuilds the same values from an existing collider, and
 * SetScale then rescales them and mirrors the offset. The collider radius is 0.8 of half the
 * width, and SetInfo(CircleCollider2D) reverses that ratio.
 */
using UnityEngine;
using Spine.Unity;

public class SkeletonRenderSize : MonoBehaviour
{
	public float modelHalfSize;

	public Vector3 modelScale = Vector3.zero;
	public Vector2 modelOffset = Vector2.zero;
	
	private bool m_isflip = false;
	private CircleCollider2D m_collider;
	protected Transform m_cachedTransform;
	
	public float leftXPos{
		get{
			// The left edge is the transform x plus the offset x minus half the width; for
			// example, x 5, offset 0.2 and half width 1 give 4.2.
			return cachedTransform.position.x + modelOffset.x - modelHalfSize;
		}
	}
	
	public float rightXPos{
		get{
			return cachedTransform.position.x + modelOffset.x + modelHalfSize;
		}
	}
	
	public float centerXPos{
		get{
			return cachedTransform.position.x + modelOffset.x;
		}
	}
	
	public Transform cachedTransform
	{
		get {
			if(m_cachedTransform == null)
			{
				m_cachedTransform = transform;
			}
			
			return m_cachedTransform;
		}
	}
	
	public void SetInfo(SkeletonAnimation modelSkeleton){
		modelScale.x = modelSkeleton.GetComponent<Renderer>().bounds.size.x;
		modelScale.y = modelSkeleton.GetComponent<Renderer>().bounds.size.y;
		modelScale.z = 1.0f;
		
		modelHalfSize = modelScale.x / 2.0f;
		
		// The offset is the bounds center minus the skeleton position, and the z component is
		// dropped on assignment to the Vector2.
		modelOffset = modelSkeleton.GetComponent<Renderer>().bounds.center - modelSkeleton.transform.position;

		modelOffset.y -= 0.1f;
		
		// The collider is set up only on the first call; later calls update the size fields but
		// leave the collider's offset and radius unchanged.
		if(m_collider == null)
		{
			m_collider = GetComponent<CircleCollider2D>();
			if(m_collider == null)
			{
				m_collider = gameObject.AddComponent<CircleCollider2D>();
				m_collider.isTrigger = true;
			}
			m_collider.offset = modelOffset;
			
			
			m_collider.radius = modelSkeleton.GetComponent<Renderer>().bounds.size.x / 2.0f * 0.8f;
		}
	}
	
	public void SetInfo(CircleCollider2D collider){

		// This reverses radius = width / 2 * 0.8, so a radius of 0.4 gives a width of 1.
		modelScale.x = collider.radius * 2f / 0.8f;
		modelScale.z = 1.0f;
		
		modelHalfSize = modelScale.x / 2.0f;

		modelOffset = collider.offset;
	}
	
	public void SetScale(float scale, bool isFlip = false){
		// The offset x is mirrored only when the flip state changes, so repeated calls with the
		// same flag do not flip it back.
		if(isFlip != m_isflip)
		{
			modelOffset.x *= -1;
			m_isflip = isFlip;
		}

		// Scaling accumulates: calling SetScale(2) twice gives four times the measured size.
		modelScale = modelScale * scale;
		modelOffset = modelOffset * scale;
		
		
		
		modelHalfSize = modelScale.x / 2.0f;
		
		if(m_collider == null)
		{
			m_collider = GetComponent<CircleCollider2D>();
		}
		if(m_collider != null)
		{
			m_collider.offset = modelOffset;
			m_collider.radius = modelHalfSize * 0.8f;
		}
	}
}
