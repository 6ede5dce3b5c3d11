/// <summary>
/// Base of plain game objects that are tested like Unity objects: `if( x )` is true when x is
/// not null.
/// </summary>
public class Nullable
{
    public static implicit operator bool( Nullable o )
    {
        return !ReferenceEquals( o, null );
    }
}
