/*
 * Holds one tutorial step row: its kind, mode, main and sub text, a save id, whether to show an
 * arrow, and a vertical text position. After the base entity step, setDatas overwrites every field
 * from the JSON row. UnitData.GetReward reads type to force a box drop during the unit-death step.
 */
using UnityEngine;
 
 public class TutorialData : RHEntity 
 {
     #region Property
     public enum Type
     {
         Finger,
         UnitDeath,
         ButtonTutorial,
         None
     }
 
     public Type type { get; protected set; }
     
     public string text { get; protected set; }
     public string SubText { get; protected set; }
 
     public int SaveID { get; protected set; }
 
     public bool arrow { get; protected set; }
 
     public float TextPositionY { get; protected set; }
 
     public enum Mode
     {
         Regular,
         Spare,
         None
     }
 
     public Mode mode { get; protected set; }
     #endregion
 
     public TutorialData( JSONObject data = null )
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
 
         this.mode = (Mode)Util.Parse<Mode>( data.GetString( "Mode" ) );
 
         this.text = data.GetString( "Text" );
         this.SubText = data.GetString( "SubText" );
 
         this.SaveID = data.GetInt( "SaveID" );
 
         // Only the integer 1 turns the arrow on; 0, 2 or any other value leaves it off.
         this.arrow = data.GetInt( "Arrow" ) == 1 ;
 
         // The value is read through GetInt, so this float property only ever holds whole numbers
         // here.
         this.TextPositionY = data.GetInt( "TextPositionY" );
     }
     #endregion
 }
