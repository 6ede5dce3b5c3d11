/*
 * Describes one unit row, such as a monster or boss, and rolls what it drops when defeated.
 * setDatas fills the combat stats, gold and diamond ranges, and several slash-separated parallel
 * arrays for boxes and items. GetReward draws gold and diamonds, then walks the box rates and the
 * item rates as cumulative probability bands, picking at most one box and one item. With isGain it
 * credits Wealth, SMUser and ItemManager, and in every case it shows drop effects and returns the
 * results. The material arrays used by isDropMaterial and GetDropMaterialID come from the
 * DropEntity base.
 */
using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class UnitData : DropEntity
 {
     /// <summary>
     /// Unlike the other table rows, this constructor passes nothing to a base constructor, so the
     /// DropEntity parameterless constructor runs first.
     /// </summary>
     public UnitData( JSONObject data = null )
     {
         if( data != null )
             Init( data );
     }
 
     public enum Type
     {
         Dummy,
         Monster,
         Boss,
         None
     }
 
     public Type type { get; protected set; }
 
     //UnitInfo
     public int Attack { get; protected set; }
     public float AttackSpeed { get; protected set; }
     /// <summary>
     /// This is the inverse of AttackSpeed: an AttackSpeed of 0.5 gives 2, and an AttackSpeed of 0
     /// gives float infinity.
     /// </summary>
     public float AttackSpeedPerSec { get { return 1f / AttackSpeed; } }
 
     public long HP { get; protected set; }
 
     public int DropMinGold { get; protected set; }
     public int DropMaxGold { get; protected set; }
     public int DropMinDia { get; protected set; }
     public int DropMaxDia { get; protected set; }
 
     public BoxRewardType[] DropBoxRewardTypes { get; protected set; }
     public int[] DropBoxRewardIds { get; protected set; }
 
     /// <summary>
     /// DropBoxIds, DropBoxRates, DropBoxRewardIds and DropBoxRewardTypes are read by the same
     /// index in GetReward, so their source strings need the same number of entries.
     /// </summary>
     public int[] DropBoxIds { get; protected set; }
     public float[] DropBoxRates { get; protected set; }
 
     public int DropBoxId { get; protected set; }
     public float DropBoxRate { get; protected set; }
 
     /// <summary>
     /// DropItemIDs and DropItemRates are likewise paired by index in GetReward.
     /// </summary>
     public int[] DropItemIDs { get; protected set; }
     public float[] DropItemRates { get; protected set; }
 
     public string Model { get; protected set; }
     public string Skin { get; protected set; }
 
     public string HitSound { get; protected set; }
     public string SkillAttackSound { get; protected set; }
 
     public string Aura { get; protected set; }
     public string SkillName { get; protected set; }
     public float SkillDamage { get; protected set; }
     public float SkillChance { get; protected set; }
     public float DefenceChance { get; protected set; }
 
     #region Init & Update
     public override void Init( JSONObject data )
     {
         base.Init( data );
         setDatas( data );
     }
 
     public override void Update( JSONObject data )
     {
         base.Update( data );
         setDatas( data );
     }
 
     void setDatas( JSONObject data )
     {
         Attack = data.GetInt( "Attack" );
         AttackSpeed = data.GetFloat( "AttackSpeed" );
 
         // HP is read as a long from the key "Hp".
         HP = data.GetLong( "Hp" );
 
         DropMinGold = data.GetInt( "DropMinGold" );
         DropMaxGold = data.GetInt( "DropMaxGold" );
 
         DropMinDia = data.GetInt( "DropMinDia" );
         DropMaxDia = data.GetInt( "DropMaxDia" );
 
         // Each list keeps its previous array when its field is empty and is replaced wholesale
         // when the field has content.
         if( 0 < data.GetString( "DropBoxRewardTypes" ).Length )
         {
             string[] rewardTypes = data.GetString( "DropBoxRewardTypes" ).Split( '/' );
             DropBoxRewardTypes = new BoxRewardType[ rewardTypes.Length ];
             for(int i = 0 ; i < rewardTypes.Length ; ++i)
             {
                 DropBoxRewardTypes[ i ] = (BoxRewardType)Util.Parse<BoxRewardType>( rewardTypes[ i ] );
             }
         }
 
         if( 0 < data.GetString( "DropBoxRewardIds" ).Length )
         {
             string[] rewardIds = data.GetString( "DropBoxRewardIds" ).Split( '/' );
             DropBoxRewardIds = new int[ rewardIds.Length ];
             for(int i = 0 ; i < rewardIds.Length ; ++i)
             {
                 DropBoxRewardIds[ i ] = int.Parse( rewardIds[ i ] );
             }
         }
 
         if( 0 < data.GetString( "DropBoxIds" ).Length )
         {
             string[] boxIds = data.GetString( "DropBoxIds" ).Split( '/' );
             DropBoxIds = new int[ boxIds.Length ];
             for(int i = 0 ; i < boxIds.Length ; ++i)
             {
                 DropBoxIds[ i ] = int.Parse( boxIds[ i ] );
             }
         }
 
         if( 0 < data.GetString( "DropBoxRates" ).Length )
         {
             string[] rates = data.GetString( "DropBoxRates" ).Split( '/' );
             DropBoxRates = new float[ rates.Length ];
             for(int i = 0 ; i < rates.Length ; ++i)
             {
                 // Invariant culture keeps decimal points parsing the same whatever the device
                 // locale.
                 DropBoxRates[ i ] = float.Parse( rates[ i ], System.Globalization.CultureInfo.InvariantCulture );
             }
         }
 
         if( 0 < data.GetString( "DropItemIDs" ).Length )
         {
             string[] itemIds = data.GetString( "DropItemIDs" ).Split( '/' );
             DropItemIDs = new int[ itemIds.Length ];
             for(int i = 0 ; i < itemIds.Length ; ++i)
             {
                 DropItemIDs[ i ] = int.Parse( itemIds[ i ] );
             }
         }
 
         if( 0 < data.GetString( "DropItemRates" ).Length )
         {
             string[] rates = data.GetString( "DropItemRates" ).Split( '/' );
             DropItemRates = new float[ rates.Length ];
             for(int i = 0 ; i < rates.Length ; ++i)
             {
                 DropItemRates[ i ] = float.Parse( rates[ i ], System.Globalization.CultureInfo.InvariantCulture );
             }
         }
 
         Model = data.GetString( "Model" );
         Skin = data.GetString( "Skin" );
         type = (Type)Util.Parse<Type>( data.GetString( "Type" ) );
         HitSound = data.GetString( "HitSound" );
         SkillAttackSound = data.GetString( "SkillAttackSound" );
         Aura = data.GetString( "Aura" );
         SkillName = data.GetString( "SkillName" );
         SkillChance = data.GetFloat( "SkillChance" );
         SkillDamage = data.GetFloat( "SkillDamage" );
         DefenceChance = data.GetFloat( "DefenceChance" );
     }
     #endregion
 
     public bool isDropMaterial( int id )
     {
         if( BoxOpenMaterials != null )
         {
             for(int i = 0 ; i < BoxOpenMaterials.Length ; ++i)
             {
                 if( BoxOpenMaterials[ i ] == id )
                     return true;
             }
         }
         return false;
     }
 
     /// <summary>
     /// Walks the rates as consecutive bands. With rates [0.2, 0.3] and a roll of 0.35, the first
     /// check fails, the roll drops to 0.15, and the second material is returned. A roll past the
     /// sum of all rates, or a missing rate list, returns -1.
     /// </summary>
     public int GetDropMaterialID()
     {
         if( BoxOpenMaterialRate != null )
         {
             float rand = UnityEngine.Random.Range( 0f, 1f );
             for(int i = 0 ; i < BoxOpenMaterialRate.Length ; ++i)
             {
                 if( BoxOpenMaterialRate[ i ] > rand )
                 {
                     Debug.Log( string.Format( "\nAdd Material ID: {0}", BoxOpenMaterials[ i ] ) );
                     return BoxOpenMaterials[ i ];
                 }
                 rand -= BoxOpenMaterialRate[ i ];
             }
         }
         return -1;
     }
 
     public List<RewardResult> GetReward( bool isGain )
     {
         List<RewardResult> results = new List<RewardResult>();
         // The int overload of Random.Range excludes its upper bound, so a min of 10 and a max of
         // 20 yields 10 to 19; equal bounds yield the minimum.
         int gold = UnityEngine.Random.Range( DropMinGold, DropMaxGold );
         if( isGain )
         {
             // Gold is credited even when the roll is 0; only the effect and the result entry
             // depend on the amount being positive.
             Wealth.Instance.AddGold( gold );
         }
 
         if( 0 < gold )
         {
             UI_Singleton<DropEffectManager>.Instance.Show( RewardType.Gold, 0, gold );
             results.Add( new RewardResult( RewardType.Gold, 0, 0, gold, BoxRewardType.None ) );
         }
 
         int cash = UnityEngine.Random.Range( DropMinDia, DropMaxDia );
         if( isGain )
         {
             Wealth.Instance.AddCash( cash );
         }
 
         if( 0 < cash )
         {
             UI_Singleton<DropEffectManager>.Instance.Show( RewardType.Diamond, 0, cash );
             results.Add( new RewardResult( RewardType.Diamond, 0, 0, cash, BoxRewardType.None ) );
         }
 
         // The roll lies in [0, 1]. The buff value is a percentage, so a buff of 20 becomes a 0.2
         // bonus added to each box rate.
         float rand = UnityEngine.Random.value;
         float increaseDropRate = DH_Singleton<BuffManager>.Instance.GetBuffValue( SkillType.DropBoxRate ) / 100f;
         // During the lobby tutorial's unit-death step the roll is forced to 0, so the first box
         // whose boosted rate is above 0 always drops.
         if( DH_Singleton<TutorialManager>.Instance.isLobbyTutorial )
         {
             if( DH_Singleton<TutorialManager>.Instance.tutorialData.type == TutorialData.Type.UnitDeath )
             {
                 rand = 0f;
             }
         }
 
         for(int i = 0 ; i < DropBoxRates.Length ; ++i)
         {
             // Entries with reward id 4 get only 5% of the bonus: with a 0.2 bonus they gain 0.01,
             // while the others gain 0.2.
             bool isGetMaterialBox = DropBoxRewardIds[ i ] == 4;
             // These are cumulative bands: with rates [0.1, 0.3], no bonus and a roll of 0.25,
             // entry 0 fails, the roll falls to 0.15, and entry 1 drops. The break below limits
             // each call to one box.
             if( DropBoxRates[ i ] + ( isGetMaterialBox ? increaseDropRate * 0.05f : increaseDropRate ) > rand )
             {
                 if( isGain )
                 {
                     // Fixed boxes carry their configured reward id; every other type carries this
                     // unit's id and is created as UnitDropRandom.
                     if( DropBoxRewardTypes[ i ] == BoxRewardType.Fixed )
                     {
                         SMUser.Instance.AddBox( new Box( BoxTable.GetData( DropBoxIds[ i ] ), DropBoxRewardIds[ i ], BoxRewardType.Fixed ), true );
                     }
                     else
                     {
                         SMUser.Instance.AddBox( new Box( BoxTable.GetData( DropBoxIds[ i ] ), this.id, BoxRewardType.UnitDropRandom ), true );
                     }
                 }
 
                 UI_Singleton<DropEffectManager>.Instance.Show( RewardType.Box, DropBoxIds[ i ], 1 );
 
                 if( DropBoxRewardTypes[ i ] == BoxRewardType.Fixed )
                 {
                     results.Add( new RewardResult( RewardType.Box, DropBoxIds[ i ], DropBoxRewardIds[ i ], 1, DropBoxRewardTypes[ i ] ) );
                 }
                 else
                 {
                     results.Add( new RewardResult( RewardType.Box, DropBoxIds[ i ], id, 1, DropBoxRewardTypes[ i ] ) );
                 }
                 break;
             }
             // The subtraction uses the same boosted rate as the test, so each band's width
             // matches its check.
             rand -= DropBoxRates[ i ] + ( isGetMaterialBox ? increaseDropRate * 0.05f : increaseDropRate );
         }
 
         if( DropItemRates != null )
         {
             // Items use a fresh roll and no buff bonus; the same band walk picks at most one
             // item, added with a count of 1.
             float randItem = UnityEngine.Random.value;
             for( int i = 0; i < DropItemRates.Length; ++i )
             {
                 if( DropItemRates[ i ] > randItem )
                 {
                     if( isGain )
                     {
                         DH_Singleton<ItemManager>.Instance.AddItem( DropItemIDs[ i ], 1 );
                     }
 
                     UI_Singleton<DropEffectManager>.Instance.Show( RewardType.Item, DropItemIDs[ i ], 1 );
                     results.Add( new RewardResult( RewardType.Item, DropItemIDs[ i ], 0, 1, BoxRewardType.None ) );
                     break;
                 }
                 randItem -= DropItemRates[ i ];
             }
         }
 
         return results;
     }
 }
