/// <summary>
/// One crafting cost row: gold plus materials and items, as parallel id and count lists. The
/// lists stay null when their columns are missing or empty.
/// </summary>
public class RecipeData : RHEntity
{
    public RecipeData( JSONObject data = null )
        : base( null )
    {
        if( data != null )
            Init( data );
    }

    public int PriceGold { get; protected set; }
    public int[] MaterialIDs { get; protected set; }
    public int[] MaterialValues { get; protected set; }
    public int[] ItemIDs { get; protected set; }
    public int[] ItemValues { get; protected set; }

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
        PriceGold = data.GetInt( "PriceGold" );

        MaterialIDs = parseInts( data.GetString( "MaterialIDs" ) ) ?? MaterialIDs;
        MaterialValues = parseInts( data.GetString( "MaterialValues" ) ) ?? MaterialValues;
        ItemIDs = parseInts( data.GetString( "ItemIDs" ) ) ?? ItemIDs;
        ItemValues = parseInts( data.GetString( "ItemValues" ) ) ?? ItemValues;
    }
    #endregion
}
