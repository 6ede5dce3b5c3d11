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
        if( data.Get( "BoxOpenMaterials" ) != null && 0 < data.GetString( "BoxOpenMaterials" ).Length )
        {
            string[] ids = data.GetString( "BoxOpenMaterials" ).Split( '/' );
            BoxOpenMaterials = new int[ ids.Length ];
            for(int i = 0 ; i < ids.Length ; ++i)
            {
                BoxOpenMaterials[ i ] = int.Parse( ids[ i ] );
            }
        }

        if( data.Get( "BoxOpenMaterialRate" ) != null && 0 < data.GetString( "BoxOpenMaterialRate" ).Length )
        {
            string[] rates = data.GetString( "BoxOpenMaterialRate" ).Split( '/' );
            BoxOpenMaterialRate = new float[ rates.Length ];
            for(int i = 0 ; i < rates.Length ; ++i)
            {
                BoxOpenMaterialRate[ i ] = float.Parse( rates[ i ] );
            }
        }

        if( data.Get( "BoxOpenItems" ) != null && 0 < data.GetString( "BoxOpenItems" ).Length )
        {
            string[] ids = data.GetString( "BoxOpenItems" ).Split( '/' );
            BoxOpenItems = new int[ ids.Length ];
            for(int i = 0 ; i < ids.Length ; ++i)
            {
                BoxOpenItems[ i ] = int.Parse( ids[ i ] );
            }
        }
    }
    #endregion
}
