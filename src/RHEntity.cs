/// <summary>
/// Base table row: id, name and descript. Two rows of the same type with the same id are equal,
/// so a table that loads a row twice keeps one.
/// </summary>
public class RHEntity : Nullable
{
    public RHEntity( JSONObject data )
    {
        if( data != null )
        {
            Init( data );
        }
    }

    public int id { get; protected set; }
    public string name { get; protected set; }
    public string descript { get; protected set; }

    #region Init & Update
    public virtual void Init( JSONObject data )
    {
        this.setDatas( data );
    }

    public virtual void Update( JSONObject data )
    {
        this.setDatas( data );
    }

    void setDatas( JSONObject data )
    {
        // Columns the row lacks keep their previous values.
        if( data.Get( "id" ) != null ) id = data.GetInt( "id" );
        if( data.Get( "name" ) != null ) name = data.GetString( "name" );
        if( data.Get( "descript" ) != null ) descript = data.GetString( "descript" );
    }

    /// <summary>
    /// A slash list such as "1/2/3"; null for "" (a missing column).
    /// </summary>
    protected static int[] parseInts( string s )
    {
        if( s.Length == 0 ) return null;
        string[] values = s.Split( '/' );
        int[] result = new int[ values.Length ];
        for(int i = 0 ; i < values.Length ; ++i)
        {
            result[ i ] = int.Parse( values[ i ] );
        }
        return result;
    }

    protected static float[] parseFloats( string s )
    {
        if( s.Length == 0 ) return null;
        string[] values = s.Split( '/' );
        float[] result = new float[ values.Length ];
        for(int i = 0 ; i < values.Length ; ++i)
        {
            result[ i ] = float.Parse( values[ i ], System.Globalization.CultureInfo.InvariantCulture );
        }
        return result;
    }
    #endregion

    public override bool Equals( object obj )
    {
        RHEntity other = obj as RHEntity;
        return !ReferenceEquals( other, null ) && other.GetType() == GetType() && other.id == id;
    }

    public override int GetHashCode()
    {
        return GetType().GetHashCode() ^ id;
    }
}
