/// <summary>
/// Box colours; the values index BoxResultManager's box transforms, so they run from 0.
/// </summary>
public enum BoxType
{
    Blue,
    Yellow
}
