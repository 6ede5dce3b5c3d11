/*
 * loadDatas names the RewardPools file for the base DataTable's LoadLocalFile, and InsertData
 * wraps each JSON row as a RewardPoolData. Rows go into a list shared by every instance, so a
 * throwaway instance can load them and GetData can serve lookups afterwards.
 */
using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of reward pools (roulette, attendance, coupons and boxes); repeated loads append.
/// </summary>
public class RewardPoolTable : Lorneren.DataTable
{
    /// <summary>
    /// Static, so pools outlive the instance that loaded them; nothing here clears the list.
    /// </summary>
    static List<RewardPoolData> s_datas = new List<RewardPoolData>();
    public static List<RewardPoolData> Datas { get { return s_datas; } }

    private const string tableName = "RewardPools";

    public RewardPoolTable( )
    {
    }

    public void loadDatas( )
    {
        LoadLocalFile( tableName, true );
    }

    /// <summary>
    /// A null list is ignored. Contains uses RewardPoolData's own equality, so a repeated row is
    /// skipped only if that equality matches it.
    /// </summary>
    public override void InsertData( List<JSONObject> datas )
    {
        if( datas != null )
        {
            for( int i = 0; i < datas.Count; ++i )
            {
                RewardPoolData data = new RewardPoolData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    /// <summary>
    /// Linear scan that returns the first pool with this id, or null when none matches.
    /// </summary>
    public static RewardPoolData GetData( int id )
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
