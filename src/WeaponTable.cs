/*
 * Keeps weapon rows in a static list shared by every instance. loadDatas asks the base class to
 * load the local "Weapons" table, and InsertData turns each JSON row into a WeaponData. GetData
 * finds a row by id. GetGainMaterial joins each row to its recipe through RecipeTable, and
 * GetValidTower filters the rows by their own ValidTowers list.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of weapon rows shared by all WeaponTable instances; repeated loads append.
/// </summary>
public class WeaponTable : Lorneren.DataTable
{
    static List<WeaponData> s_datas = new List<WeaponData>();
    public static List<WeaponData> Datas { get { return s_datas; } }

    private const string tableName = "Weapons";

    public WeaponTable( )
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
                WeaponData data = new WeaponData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    public static WeaponData GetData( int id )
    {
        // A linear scan, so when ids repeat the earliest-loaded row wins; an unknown id gives
        // null.
        for(int i = 0 ; i < Datas.Count ; ++i)
        {
            if( Datas[i].id == id )
            {
                return Datas[i];
            }
        }
        return null;
    }

    /// <summary>
    /// The weapons whose recipe needs the material, in table order.
    /// </summary>
    public static List<WeaponData> GetGainMaterial( int materialId )
    {
        List<WeaponData> weaponDatas = new List<WeaponData>();
        for(int i = 0 ; i < Datas.Count ; ++i)
        {
            RecipeData recipeData = RecipeTable.GetData( Datas[i].RecipeID );
            // A weapon whose recipe row is missing, or has no material list, is skipped and never
            // matches.
            if( recipeData && recipeData.MaterialIDs != null && 0 <= Array.IndexOf( recipeData.MaterialIDs, materialId ) )
            {
                weaponDatas.Add( Datas[i] );
            }
        }
        return weaponDatas;
    }

    /// <summary>
    /// The weapons that may enter the tower, in table order.
    /// </summary>
    public static List<WeaponData> GetValidTower( int towerId )
    {
        List<WeaponData> weaponDatas = new List<WeaponData>();
        for(int i = 0 ; i < Datas.Count ; ++i)
        {
            // A row without a ValidTowers column keeps its empty array and matches no tower;
            // ValidTowers {3, 7} matches towerId 7.
            if( 0 <= Array.IndexOf( Datas[i].ValidTowers, towerId ) )
            {
                weaponDatas.Add( Datas[i] );
            }
        }
        return weaponDatas;
    }
}
