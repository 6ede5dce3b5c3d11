using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of the enchant level rows, one per level (the row id); repeated loads append.
/// </summary>
public class WeaponEnchantTable : Lorneren.DataTable
{
    static List<WeaponEnchantData> s_datas = new List<WeaponEnchantData>();
    public static List<WeaponEnchantData> Datas { get { return s_datas; } }

    private const string tableName = "WeaponEnchant";

    public WeaponEnchantTable( )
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
                WeaponEnchantData data = new WeaponEnchantData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    public static WeaponEnchantData GetData( int id )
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

    /// <summary>
    /// The count of the weapon's material slot (1-based) needed to reach the level: the base count
    /// times the level's multiple; 0 = not needed, also when the level has no row.
    /// </summary>
    public static int GetMaterialCount( int slot, int level, int baseCount )
    {
        WeaponEnchantData data = GetData( level );
        if( data )
        {
            return getCount( data.MaterialMultiples, slot, baseCount );
        }
        return 0;
    }

    /// <summary>
    /// The same for the weapon's item slots.
    /// </summary>
    public static int GetItemCount( int slot, int level, int baseCount )
    {
        WeaponEnchantData data = GetData( level );
        if( data )
        {
            return getCount( data.ItemMultiples, slot, baseCount );
        }
        return 0;
    }

    static int getCount( int[] multiples, int slot, int baseCount )
    {
        if( 0 < slot && slot <= multiples.Length )
        {
            return baseCount * multiples[ slot - 1 ];
        }
        return 0;
    }
}
