/// <summary>
/// One weapon row: its recipe, attack range, enchant costs and rates, the skills a new weapon
/// gets, its collection and +MaxEnchant buffs, and where its materials drop. The list columns
/// are slash lists and read as empty arrays when missing.
/// </summary>
public class WeaponData : InventoryEntity
{
    public WeaponData( JSONObject data = null )
        : base( data )
    {
    }

    public int RecipeID { get; protected set; }
    /// <summary>
    /// The unit (UnitTable) and the tower (TowerTable) that drop this weapon's materials.
    /// </summary>
    public int AppearMonster { get; protected set; }
    public int TowerID { get; protected set; }
    public int[] ValidTowers { get; protected set; } = new int[ 0 ];

    public int MinAttack { get; protected set; }
    public int MaxAttack { get; protected set; }

    // Enchant
    public int MaxEnchant { get; protected set; }
    public int EnchantPrice { get; protected set; }
    public float EnchantRate { get; protected set; }
    /// <summary>
    /// Attack added per enchant level.
    /// </summary>
    public float EnchantAttack { get; protected set; }
    public bool Indestructible { get; protected set; }
    public int[] EnchantMaterialIDs { get; protected set; } = new int[ 0 ];
    public int[] EnchantMaterialCounts { get; protected set; } = new int[ 0 ];
    public int[] EnchantItemIDs { get; protected set; } = new int[ 0 ];
    public int[] EnchantItemValues { get; protected set; } = new int[ 0 ];

    // Skills of a new weapon, parallel lists
    public int[] SkillIDs { get; protected set; } = new int[ 0 ];
    public float[] SkillValues { get; protected set; } = new float[ 0 ];
    public float[] SkillChances { get; protected set; } = new float[ 0 ];

    // Buffs
    public int CollectSkillID { get; protected set; }
    public float CollectSkillValue { get; protected set; }
    public int MaxEnchantSkillID { get; protected set; }
    public float MaxEnchantSkillValue { get; protected set; }

    /// <summary>
    /// Analytics event sent the first time the weapon is made; "" when none.
    /// </summary>
    public string IgaworkFirstMake { get; protected set; }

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
        RecipeID = data.GetInt( "RecipeID" );
        AppearMonster = data.GetInt( "AppearMonster" );
        TowerID = data.GetInt( "TowerID" );
        ValidTowers = parseInts( data.GetString( "ValidTowers" ) ) ?? ValidTowers;

        MinAttack = data.GetInt( "MinAttack" );
        MaxAttack = data.GetInt( "MaxAttack" );

        MaxEnchant = data.GetInt( "MaxEnchant" );
        EnchantPrice = data.GetInt( "EnchantPrice" );
        EnchantRate = data.GetFloat( "EnchantRate" );
        EnchantAttack = data.GetFloat( "EnchantAttack" );
        Indestructible = 1 == data.GetInt( "Indestructible" );
        EnchantMaterialIDs = parseInts( data.GetString( "EnchantMaterialIDs" ) ) ?? EnchantMaterialIDs;
        EnchantMaterialCounts = parseInts( data.GetString( "EnchantMaterialCounts" ) ) ?? EnchantMaterialCounts;
        EnchantItemIDs = parseInts( data.GetString( "EnchantItemIDs" ) ) ?? EnchantItemIDs;
        EnchantItemValues = parseInts( data.GetString( "EnchantItemValues" ) ) ?? EnchantItemValues;

        SkillIDs = parseInts( data.GetString( "SkillIDs" ) ) ?? SkillIDs;
        SkillValues = parseFloats( data.GetString( "SkillValues" ) ) ?? SkillValues;
        SkillChances = parseFloats( data.GetString( "SkillChances" ) ) ?? SkillChances;

        CollectSkillID = data.GetInt( "CollectSkillID" );
        CollectSkillValue = data.GetFloat( "CollectSkillValue" );
        MaxEnchantSkillID = data.GetInt( "MaxEnchantSkillID" );
        MaxEnchantSkillValue = data.GetFloat( "MaxEnchantSkillValue" );

        IgaworkFirstMake = data.GetString( "IgaworkFirstMake" );
    }
    #endregion

    /// <summary>
    /// The collection buff as "skill name +value"; "" when the skill row is missing.
    /// </summary>
    public string GetCollectBuffDesc()
    {
        return getBuffDesc( CollectSkillID, CollectSkillValue );
    }

    /// <summary>
    /// The same for the buff of a weapon enchanted to MaxEnchant.
    /// </summary>
    public string Get20EnchantBuffDesc()
    {
        return getBuffDesc( MaxEnchantSkillID, MaxEnchantSkillValue );
    }

    static string getBuffDesc( int skillId, float value )
    {
        SkillData skillData = SkillTable.GetData( skillId );
        if( skillData )
        {
            return string.Format( "{0} +{1}", skillData.name, value );
        }
        return "";
    }
}
