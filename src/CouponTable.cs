using Lorneren;
using System;
using System.Collections.Generic;

/// <summary>
/// Static cache of coupon rows; a row's name is its code. Repeated loads append.
/// </summary>
public class CouponTable : Lorneren.DataTable
{
    static List<CouponData> s_datas = new List<CouponData>();
    public static List<CouponData> Datas { get { return s_datas; } }

    private const string tableName = "Coupons";

    public CouponTable( )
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
                CouponData data = new CouponData( datas[ i ] );
                if( !Datas.Contains( data ) ) Datas.Add( data );
            }
        }
    }

    /// <summary>
    /// The coupon whose code (its name) is the string exactly; null when there is none.
    /// </summary>
    public static CouponData GetData( string code )
    {
        for(int i = 0 ; i < Datas.Count ; ++i)
        {
            if( Datas[i].name == code )
            {
                return Datas[i];
            }
        }
        return null;
    }
}
