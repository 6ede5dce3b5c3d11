/*
 * Reads the "Potions" table file into PotionData rows held in a static list and finds rows by id.
 * loadDatas starts the base class's file read, which hands the parsed rows back to InsertData.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of potion rows; potion ids start at 1. Repeated loads append.
/// </summary>
public class PotionTable : Lorneren.DataTable
{
    static List<PotionData> s_datas = new List<PotionData>();
    public static List<PotionData> Datas { get { return s_datas; } }

    private const string tableName = "Potions";

    public PotionTable( )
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
                PotionData data = new PotionData( datas[ i ] );
                // Contains uses RHEntity's equality by type and id, so a later row with an id
                // already present is dropped and the first one stays.
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    public static PotionData GetData( int id )
    {
        // Linear scan: returns the first row with the id, or null when none matches, which
        // PotionManager uses to reject unknown ids.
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
