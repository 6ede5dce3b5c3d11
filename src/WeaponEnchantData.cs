/// <summary>
/// One enchant level row ("id" is the level reached): its success-rate factor, the gold price
/// factor, the cash price of the sure-success ticket, and per-slot multiples of the weapon's
/// enchant material and item counts.
/// </summary>
public class WeaponEnchantData : RHEntity
{
    public WeaponEnchantData( JSONObject data = null )
        : base( null )
    {
        if( data != null )
            Init( data );
    }

    /// <summary>
    /// Multiplied by the weapon's EnchantRate to give the chance of success.
    /// </summary>
    public float EnchantRate { get; protected set; }
    public int EnchantTicketPrice { get; protected set; }

    /// <summary>
    /// By 1-based slot: the weapon's base count times this; 0, or a slot past the list, means the
    /// slot is not needed at this level.
    /// </summary>
    public int[] MaterialMultiples { get; protected set; } = new int[ 0 ];
    public int[] ItemMultiples { get; protected set; } = new int[ 0 ];

    float m_enchantPriceRate;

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
        EnchantRate = data.GetFloat( "EnchantRate" );
        EnchantTicketPrice = data.GetInt( "EnchantTicketPrice" );
        m_enchantPriceRate = data.GetFloat( "EnchantPriceRate" );
        MaterialMultiples = parseInts( data.GetString( "MaterialMultiples" ) ) ?? MaterialMultiples;
        ItemMultiples = parseInts( data.GetString( "ItemMultiples" ) ) ?? ItemMultiples;
    }
    #endregion

    /// <summary>
    /// Gold for this level: the weapon's EnchantPrice times the level's price rate, rounded.
    /// </summary>
    public int GetEnchantPrice( int weaponEnchantPrice )
    {
        return (int)System.Math.Round( weaponEnchantPrice * m_enchantPriceRate );
    }
}
