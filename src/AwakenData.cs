/// <summary>
/// One awakening form of the character: its spine model, skin and aura, the next form with the
/// recipe that reaches it, and the stats the form adds in total.
/// </summary>
public class AwakenData : RHEntity
{
    public AwakenData( JSONObject data = null )
        : base( null )
    {
        if( data != null )
            Init( data );
    }

    public string Model { get; protected set; }
    public string Skin { get; protected set; }
    /// <summary>
    /// One character or fewer: no aura.
    /// </summary>
    public string Aura { get; protected set; }

    /// <summary>
    /// Id of the next form; 0 for the last one.
    /// </summary>
    public int Next { get; protected set; }
    public int RecipeID { get; protected set; }

    public int TotalAttack { get; protected set; }
    public float TotalAttackSpeed { get; protected set; }
    public long TotalHP { get; protected set; }
    public float TotalCriticalDamage { get; protected set; }
    public float TotalCriticalRate { get; protected set; }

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
        Model = data.GetString( "Model" );
        Skin = data.GetString( "Skin" );
        Aura = data.GetString( "Aura" );
        Next = data.GetInt( "Next" );
        RecipeID = data.GetInt( "RecipeID" );
        TotalAttack = data.GetInt( "TotalAttack" );
        TotalAttackSpeed = data.GetFloat( "TotalAttackSpeed" );
        TotalHP = data.GetLong( "TotalHP" );
        TotalCriticalDamage = data.GetFloat( "TotalCriticalDamage" );
        TotalCriticalRate = data.GetFloat( "TotalCriticalRate" );
    }
    #endregion
}
