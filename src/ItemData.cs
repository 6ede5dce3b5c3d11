/// <summary>
/// One item row (the enchant and awaken stones); everything it has comes from InventoryEntity.
/// </summary>
public class ItemData : InventoryEntity
{
    public ItemData( JSONObject data = null )
        : base( data )
    {
    }
}
