using System;
using System.Globalization;

/// <summary>
/// One coupon row; its "name" is the code the player types. A code is good strictly between
/// StartDate and EndDate, and one code of each Type can be redeemed per account.
/// </summary>
public class CouponData : RHEntity
{
    public CouponData( JSONObject data = null )
        : base( null )
    {
        if( data != null )
            Init( data );
    }

    public DateTime StartDate { get; protected set; }
    public DateTime EndDate { get; protected set; }
    public int Type { get; protected set; }
    public int RewardID { get; protected set; }

    #region Init & Update
    public override void Init( JSONObject data )
    {
        base.Init( data );
        this.setDatas( data );
    }

    public override void Update( JSONObject data )
    {
        base.Update( data );
        this.setDatas( data );
    }

    void setDatas( JSONObject data )
    {
        // Dates are written "yyyy-MM-dd HH:mm:ss"; a missing or malformed date keeps the old value.
        DateTime date;
        if( DateTime.TryParseExact( data.GetString( "StartDate" ), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date ) ) StartDate = date;
        if( DateTime.TryParseExact( data.GetString( "EndDate" ), "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.None, out date ) ) EndDate = date;

        Type = data.GetInt( "Type" );
        RewardID = data.GetInt( "RewardID" );
    }
    #endregion
}
