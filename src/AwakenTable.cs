/*
 * Loads the Awaken table from a local file through the base DataTable and keeps its rows in a
 * static list that every instance shares. GetData finds a form by id with a linear scan and
 * returns null when no row matches.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of awakening forms; id 1 is the first form. Repeated loads append.
/// </summary>
public class AwakenTable : Lorneren.DataTable
{
    static List<AwakenData> s_datas = new List<AwakenData>();
    public static List<AwakenData> Datas { get { return s_datas; } }

    private const string tableName = "Awaken";

    public AwakenTable( )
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
                AwakenData data = new AwakenData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    public static AwakenData GetData( int id )
    {
        // If two rows share an id, the row loaded first wins.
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
