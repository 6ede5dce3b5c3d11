/*
 * Describes one shop entry: its category, price and in-app purchase identifiers, the rewards it
 * grants, and its display text, all copied from one JSON row. Init and Update share setDatas after
 * the base entity step. A refresh overwrites the scalar and enum fields outright but leaves a
 * reward list untouched when its field is empty. Reward lists are slash-separated strings split
 * into parallel arrays for types, ids, values and rates.
 */
using UnityEngine;
 
 public class ShopData : RHEntity
 {
     #region Property
     public enum Type
     {
         Item,
         Diamond,
         Package,
         Gold,
         None
     }
     public enum RewardProvideType
     {
         Random,
         Normal,
         None
     }
     public enum ExtraType
     {
         Noads,
         AttackSpeed,
         None
     }
 
     public Type type { get; protected set; }
     public RewardProvideType rewardProvideType { get; protected set; }
     public PriceType priceType { get; protected set; }
     public int Price { get; protected set; }
 
     // IAP
     public string inappID { get; protected set; }
     public string oneInappID { get; protected set; }
     public string IconFileName { get; protected set; }
     public float priceUsd { get; protected set; }
 
     // Rewards
     public RewardType[] rewardTypes { get; protected set; }
     /// <summary>
     /// The reward id, value and rate arrays are public fields rather than protected-set
     /// properties, so any holder of a ShopData can replace them.
     /// </summary>
     public int[] RewardIds;
     public int[] RewardValues;
     public float[] RewardRates;
 
     public string RewardText { get; protected set; }
     public string TagText { get; protected set; }
 
     public ExtraType extraType { get; protected set; }
     public int Limit { get; protected set; }
     public int Index { get; protected set; }
 
     #endregion
 
     public ShopData( JSONObject data = null )
         : base( null )
     {
         if( data != null )
             Init( data );
     }
 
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
         this.type = (Type)Util.Parse<Type>( data.GetString( "Type" ) );
 
         // More than one character is required, so a one-character value leaves the previous
         // provide type in place.
         if( data.Get( "RewardProvideType" ) != null && 1 < data.GetString( "RewardProvideType" ).Length )
         {
             this.rewardProvideType = (RewardProvideType)Util.Parse<RewardProvideType>( data.GetString( "RewardProvideType" ) );
         }
 
         if( 0 < data.GetString( "RewardTypes" ).Length )
         {
             string[] types = data.GetString( "RewardTypes" ).Split( '/' );
             this.rewardTypes = new RewardType[ types.Length ];
             for(int i = 0 ; i < types.Length ; ++i)
             {
                 this.rewardTypes[ i ] = (RewardType)Util.Parse<RewardType>( types[ i ] );
             }
         }
 
         // The JSON key is spelled "RewardIDs" with a capital D, while the array is RewardIds.
         if( 0 < data.GetString( "RewardIDs" ).Length )
         {
             string[] ids = data.GetString( "RewardIDs" ).Split( '/' );
             this.RewardIds = new int[ ids.Length ];
             for(int i = 0 ; i < ids.Length ; ++i)
             {
                 this.RewardIds[ i ] = int.Parse( ids[ i ] );
             }
         }
 
         if( 0 < data.GetString( "RewardValues" ).Length )
         {
             string[] values = data.GetString( "RewardValues" ).Split( '/' );
             this.RewardValues = new int[ values.Length ];
             for(int i = 0 ; i < values.Length ; ++i)
             {
                 this.RewardValues[ i ] = int.Parse( values[ i ] );
             }
         }
 
         this.priceType = (PriceType)Util.Parse<PriceType>( data.GetString( "PriceType" ) );
         // Price is the in-game amount paid in priceType; priceUsd below comes from the separate
         // "Price_usd" field.
         this.Price = data.GetInt( "Price" );
         this.inappID = data.GetString( "InappID" );
         this.oneInappID = data.GetString( "oneInappID" );
         this.priceUsd = data.GetFloat( "Price_usd" );
         this.IconFileName = data.GetString( "IconFileName" );
 
         // As with the provide type, a one-character rates string such as "1" is skipped, so at
         // least two characters (for example "0.5") are needed to replace RewardRates.
         if( data.Get( "RewardRates" ) != null && 1 < data.GetString( "RewardRates" ).Length )
         {
             string[] rates = data.GetString( "RewardRates" ).Split( '/' );
             this.RewardRates = new float[ rates.Length ];
             for(int i = 0 ; i < rates.Length ; ++i)
             {
                 this.RewardRates[ i ] = float.Parse( rates[ i ], System.Globalization.CultureInfo.InvariantCulture );
             }
         }
         this.RewardText = data.GetString( "RewardText" );
         this.TagText = data.GetString( "TagText" );
         this.extraType = (ExtraType)Util.Parse<ExtraType>( data.GetString( "ExtraType" ) );
         this.Limit = data.GetInt( "Limit" );
         // Limit and Index are read as plain integers; nothing in this class sorts by them or
         // enforces them.
         this.Index = data.GetInt( "Index" );
     }
     #endregion
 }
