/*
 * Reads the Boxes table from a local file through the base DataTable and adds each row as a
 * BoxData to the shared static list. GetData returns the first row with the id, or null.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of box rows shared by all BoxTable instances; repeated loads append.
/// </summary>
public class BoxTable : Lorneren.DataTable
{
    static List<BoxData> s_datas = new List<BoxData>();
    public static List<BoxData> Datas { get { return s_datas; } }

    private const string tableName = "Boxes";

    public BoxTable( )
    {
    }

    public void loadDatas( )
    {
        LoadLocalFile( tableName, true );
    }

    public override void InsertData( List<JSONObject> datas )
    {
        if( datas != null )
        {
            for( int i = 0; i < datas.Count; ++i )
            {
                BoxData data = new BoxData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    /// <summary>
    /// A linear scan, so lookup time grows with the table; a missing id gives null, which callers
    /// must check.
    /// </summary>
    public static BoxData GetData( int id )
    {
        for(int i = 0 ; i < Datas.Count ; ++i)
        {
            if( Datas[i].id == id )
            {
                return Datas[i];
            }
        }
        return null;
    }
}
