/*
 * Reads the "Materials" table file into MaterialData rows held in a static list and finds rows by
 * id. loadDatas starts the base class's file read, which hands the parsed rows back to InsertData.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of material rows shared by all MaterialTable instances; repeated loads append.
/// </summary>
public class MaterialTable : Lorneren.DataTable
{
    static List<MaterialData> s_datas = new List<MaterialData>();
    public static List<MaterialData> Datas { get { return s_datas; } }

    private const string tableName = "Materials";

    public MaterialTable( )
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
                MaterialData data = new MaterialData( datas[ i ] );
                // Contains uses RHEntity's equality by type and id, so a later row with an id
                // already present is dropped and the first one stays.
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    public static MaterialData GetData( int id )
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
