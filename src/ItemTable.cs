/*
 * Reads the "Items" table file into ItemData rows held in a static list and finds rows by id.
 * loadDatas starts the base class's file read, which hands the parsed rows back to InsertData.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of item rows shared by all ItemTable instances; repeated loads append.
/// </summary>
public class ItemTable : Lorneren.DataTable
{
    static List<ItemData> s_datas = new List<ItemData>();
    public static List<ItemData> Datas { get { return s_datas; } }

    private const string tableName = "Items";

    public ItemTable( )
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
                ItemData data = new ItemData( datas[ i ] );
                // Contains uses RHEntity's equality by type and id, so a later row with an id
                // already present is dropped and the first one stays.
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    public static ItemData GetData( int id )
    {
        // Linear scan: returns the first row with the id, or null when none matches, e.g. before
        // loadDatas has run.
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
