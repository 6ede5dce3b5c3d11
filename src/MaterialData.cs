/// <summary>
/// One crafting material row; everything it has comes from InventoryEntity.
/// </summary>
public class MaterialData : InventoryEntity
{
    public MaterialData( JSONObject data = null )
        : base( data )
    {
    }
}
