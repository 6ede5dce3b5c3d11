/// <summary>
/// One potion row: while a potion is in use, Value is added to the stat of its skillType.
/// </summary>
public class PotionData : InventoryEntity
{
    public PotionData( JSONObject data = null )
        : base( data )
    {
    }

    public SkillType skillType { get; protected set; }
    public float Value { get; protected set; }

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
        skillType = (SkillType)Util.Parse<SkillType>( data.GetString( "SkillType" ) );
        Value = data.GetFloat( "Value" );
    }
    #endregion
}
