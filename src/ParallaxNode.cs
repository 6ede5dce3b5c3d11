using UnityEngine;

/// <summary>
/// Scrolls its transform sideways at m_speed times the speed scale and wraps around after the
/// width of the rect it was fitted to.
/// </summary>
public class ParallaxNode : AbstractParallaxNode
{
    public float m_speed = 100f;

    private float m_width;
    private float m_startX;
    private float m_velocity;
    private bool m_isPlay;

    public override void Init(Rect pixelRect)
    {
        m_width = pixelRect.width;
        m_startX = transform.localPosition.x;
    }

    public override void Play(Lorneren.Direction direction, float speedScale)
    {
        m_velocity = (direction == Lorneren.Direction.Left ? -1f : 1f) * m_speed * speedScale;
        m_isPlay = true;
    }

    public override void Stop()
    {
        m_isPlay = false;
    }

    void Update()
    {
        if (!m_isPlay)
        {
            return;
        }

        Vector3 position = transform.localPosition;
        position.x += m_velocity * Time.deltaTime;
        if (0 < m_width)
        {
            float offset = position.x - m_startX;
            if (offset <= -m_width)
            {
                position.x += m_width;
            }
            else if (m_width <= offset)
            {
                position.x -= m_width;
            }
        }
        transform.localPosition = position;
    }
}
