/*
 * Holds one reward pool row: parallel lists of reward types, ids, rates and values, plus an
 * operation type. Each list is read from a slash-separated string field of the JSON row. Init and
 * Update both run the base entity step first and then the same setDatas pass, so a row can be
 * loaded once and refreshed later through one parser. A list whose field is absent or empty keeps
 * whatever array it held before.
 */
using UnityEngine;
 
 public class RewardPoolData : RHEntity 
 {
     public RewardPoolData( JSONObject data = null )
         : base( null )
     {
         if( data != null )
             Init( data );
     }
 
     // Rewards
     public RewardType[] RewardTypes { get; protected set; }
     /// <summary>
     /// Each array is sized by its own field, so the lengths of the four lists can differ if the
     /// source strings do.
     /// </summary>
     public int[] RewardIds { get; protected set; }
     public float[] RewardRates { get; protected set; }
 
     public int[] RewardValues { get; protected set; }
     public RewardOperationType RewardOperationType { get; protected set; }
 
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
         // An empty string counts as absent here; a list like "Gold/Item" becomes two entries,
         // each converted through Util.Parse.
         if( data.Get("RewardTypes") != null && 0 < data.GetString( "RewardTypes" ).Length )
         {
             string[] types = data.GetString( "RewardTypes" ).Split( '/' );
             if( 0 < types.Length )
             {
                 RewardTypes = new RewardType[ types.Length ];
                 for(int i = 0 ; i < types.Length ; ++i)
                 {
                     RewardTypes[ i ] = (RewardType)Util.Parse<RewardType>( types[ i ] );
                 }
             }
         }
 
         if( data.Get("RewardIds") != null && 0 < data.GetString( "RewardIds" ).Length )
         {
             string[] ids = data.GetString( "RewardIds" ).Split( '/' );
             if( 0 < ids.Length )
             {
                 RewardIds = new int[ ids.Length ];
                 for(int i = 0 ; i < ids.Length ; ++i)
                 {
                     // int.Parse throws on any non-numeric piece, including the empty piece that a
                     // doubled or trailing slash leaves, as in "3//4".
                     RewardIds[ i ] = int.Parse( ids[ i ] );
                 }
             }
         }
 
         if( data.Get("RewardRates") != null && 0 < data.GetString( "RewardRates" ).Length )
         {
             string[] rates = data.GetString( "RewardRates" ).Split( '/' );
             if( 0 < rates.Length )
             {
                 RewardRates = new float[ rates.Length ];
                 for(int i = 0 ; i < rates.Length ; ++i)
                 {
                     // Invariant culture keeps "0.25" parsing as a quarter on devices whose locale
                     // uses a comma as the decimal separator.
                     RewardRates[ i ] = float.Parse( rates[i], System.Globalization.CultureInfo.InvariantCulture );
                 }
             }
         }
 
         if( data.Get("RewardValues") != null && 0 < data.GetString( "RewardValues" ).Length )
         {
             string[] values = data.GetString( "RewardValues" ).Split( '/' );
             if( 0 < values.Length )
             {
                 RewardValues = new int[ values.Length ];
                 for(int i = 0 ; i < values.Length ; ++i)
                 {
                     RewardValues[ i ] = int.Parse( values[i] );
                 }
             }
         }
 
         // Unlike the lists, the operation type is reassigned on every pass, whatever the field
         // holds.
         RewardOperationType = (RewardOperationType)Util.Parse<RewardOperationType>( data.GetString( "RewardOperationType" ) );
     }
     #endregion
 }
