/// <summary>
/// One box row: its colour and icon.
/// </summary>
public class BoxData : RHEntity
{
    /// <summary>
    /// With no data the row keeps its defaults: boxType Blue (the enum's 0) and IconFileName null.
    /// </summary>
    public BoxData( JSONObject data = null )
        : base( null )
    {
        if( data != null )
            Init( data );
    }

    public BoxType boxType { get; protected set; }
    public string IconFileName { get; protected set; }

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

    /// <summary>
    /// Init and Update both call this, so they read the same columns.
    /// </summary>
    void setDatas( JSONObject data )
    {
        // The column holds the member name, e.g. "Yellow", which is parsed back to the enum.
        boxType = (BoxType)Util.Parse<BoxType>( data.GetString( "BoxType" ) );
        IconFileName = data.GetString( "IconFileName" );
    }
    #endregion
}
