/*
 * loadDatas passes the table name to the base DataTable's LoadLocalFile, and InsertData wraps each
 * JSON row as a RecipeData. Rows go into a list shared by every instance, so a throwaway instance
 * can load them and GetData can serve lookups afterwards.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of recipe rows (weapon and awakening costs); repeated loads append.
/// </summary>
public class RecipeTable : Lorneren.DataTable
{
    /// <summary>
    /// Static, so rows outlive the instance that loaded them; nothing here clears the list.
    /// </summary>
    static List<RecipeData> s_datas = new List<RecipeData>();
    public static List<RecipeData> Datas { get { return s_datas; } }

    private const string tableName = "Recipes";

    public RecipeTable( )
    {
    }

    public void loadDatas( )
    {
        LoadLocalFile( tableName, true );
    }

    /// <summary>
    /// A null list is ignored. Contains uses RecipeData's own equality, so a repeated row is
    /// skipped only if that equality matches it.
    /// </summary>
    public override void InsertData( List<JSONObject> datas )
    {
        if( datas != null )
        {
            for( int i = 0; i < datas.Count; ++i )
            {
                RecipeData data = new RecipeData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    /// <summary>
    /// Linear scan that returns the first row with this id, or null when none matches or before any
    /// load.
    /// </summary>
    public static RecipeData GetData( int id )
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
