/// <summary>
/// The kinds of price something can have: Gold, Diamond, Cash, or None.
/// </summary>
public enum PriceType
{
    Gold,
    Diamond,
    Cash,
    None
}
