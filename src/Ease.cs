using System;

public static class Ease
{
    /// <summary>
    /// Sine ease-out over t in [0, 1]: fast at first, settling at 1.
    /// </summary>
    public static float sineOut( float t )
    {
        return (float)Math.Sin( t * Math.PI / 2 );
    }
}
