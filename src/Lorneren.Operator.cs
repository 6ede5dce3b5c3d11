namespace Lorneren
{
    /// <summary>
    /// How a skill's value meets the stat: added to it, or multiplying it.
    /// </summary>
    public enum Operator
    {
        Adds,
        Multiplies
    }
}
