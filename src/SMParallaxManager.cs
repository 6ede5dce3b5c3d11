/*
 * Starts, stops and initializes a set of parallax nodes together. Each node is set up once from
 * the camera's pixel rectangle.
 */
using UnityEngine;

#region MonoBehaviour

public class SMParallaxManager : MonoBehaviour
{
	#region PROPERTIES
	
	public Camera 					m_camera 				= null;
	public AbstractParallaxNode[] 	m_parallaxNodes 		= null;
 	public AbstractParallaxNode[] 	m_ignoreParallaxNodes 	= null;
	#endregion
	
	
	#region METHODS
	
	private void Start()
	{
		Rect nodeRect = new Rect();
		
		// Without a camera, the nodes are initialized with a default Rect.
		if(m_camera != null) nodeRect = m_camera.pixelRect;

		if(m_parallaxNodes != null)
		{
			for(int idx=0; idx<m_parallaxNodes.Length; ++idx)
			{
				m_parallaxNodes[idx].Init(nodeRect);
			}
		}
	}
	
	public void Play(Lorneren.Direction direction, bool ignore, float speedScale)
	{
		if(m_parallaxNodes != null)
		{
			for(int idx=0; idx<m_parallaxNodes.Length; ++idx)
			{
				// When ignore is true, any node also listed in m_ignoreParallaxNodes is skipped.
				// The match is by reference, and that array is read without a null check here.
				if(ignore) 
				{
					bool doIgnore = false;
					
					for(int idx2=0; idx2 < m_ignoreParallaxNodes.Length; idx2++)
					{
						if( m_parallaxNodes[idx] == m_ignoreParallaxNodes[idx2] )
						{
							doIgnore = true;
							break;
						}
					}
					
					if( !doIgnore )
					{
						m_parallaxNodes[idx].Play(direction, speedScale);
					}
				}
				else
				{
					m_parallaxNodes[idx].Play(direction, speedScale);
				}
			}
		}
	}
	
	/// <summary>
	/// Stops every node, including the ones Play skipped.
	/// </summary>
	public void Stop()
	{
		if(m_parallaxNodes != null)
		{
			for(int idx=0; idx<m_parallaxNodes.Length; ++idx)
			{
				m_parallaxNodes[idx].Stop();
			}
		}
	}
	
	#endregion
}

#endregion
