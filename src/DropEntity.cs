/// <summary>
/// A row that drops loot when its box is opened: the materials with their rates and the items.
/// The arrays stay null when the columns are missing or empty.
/// </summary>
public class DropEntity : RHEntity
{
    public DropEntity()
        : base( null )
    {
    }

    public int[] BoxOpenMaterials { get; protected set; }
    public float[] BoxOpenMaterialRate { get; protected set; }
    public int[] BoxOpenItems { get; protected set; }

    #region Init & Update
    public override void Init( JSONObject data )
    {
        base.Init( data );
        this.setDatas( data );
    }

    public override void Update( JSONObject data )
    {
        base.Update( data );
        this.setDatas( data );
    }

    void setDatas( JSONObject data )
    {
        BoxOpenMaterials = parseInts( data.GetString( "BoxOpenMaterials" ) ) ?? BoxOpenMaterials;
        BoxOpenMaterialRate = parseFloats( data.GetString( "BoxOpenMaterialRate" ) ) ?? BoxOpenMaterialRate;
        BoxOpenItems = parseInts( data.GetString( "BoxOpenItems" ) ) ?? BoxOpenItems;
    }
    #endregion
}
