/*
 * The two sideways directions; a ParallaxNode moves toward negative x for Left and toward positive
 * x for Right.
 */
namespace Lorneren
{
    public enum Direction
    {
        Left,
        Right
    }
}
