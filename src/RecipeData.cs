/// <summary>
/// One crafting cost row: gold plus materials and items, as parallel id and count lists. The
/// lists stay null when their columns are missing or empty.
/// </summary>
public class RecipeData : RHEntity
{
    public RecipeData( JSONObject data = null )
        : base( null )
    {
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

        if( 0 < data.GetString( "MaterialIDs" ).Length ) MaterialIDs = parseInts( data.GetString( "MaterialIDs" ) );
        if( 0 < data.GetString( "MaterialValues" ).Length ) MaterialValues = parseInts( data.GetString( "MaterialValues" ) );
        if( 0 < data.GetString( "ItemIDs" ).Length ) ItemIDs = parseInts( data.GetString( "ItemIDs" ) );
        if( 0 < data.GetString( "ItemValues" ).Length ) ItemValues = parseInts( data.GetString( "ItemValues" ) );
    }
    #endregion
}
