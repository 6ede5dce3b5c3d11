 /*
  * Holds one skill row: its type, operator and mode enums, plus model, skin, particle and sound
  * names and a position offset. Init and Update both apply the base entity step and then setDatas,
  * which overwrites every field from the JSON row. The enums go through Util.Parse and the
  * position through GetFloat.
  */
 using UnityEngine;
 
 public class SkillData : RHEntity
 {
     public SkillData( JSONObject data = null )
         : base( null )
     {
         if( data != null )
             Init( data );
     }
 
     public SkillType skillType { get; protected set; }
     public Lorneren.Operator Operator { get; protected set; }
 
     // Mode
     public SkillMode skillMode { get; protected set; }
 
     public string Model { get; protected set; }
     public string Skin { get; protected set; }
     public string Particle { get; protected set; }
     public string Sound { get; protected set; }
     public float PositionX { get; protected set; }
     public float PositionY { get; protected set; }
 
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
         skillType = (SkillType)Util.Parse<SkillType>( data.GetString( "SkillType" ) );
         Operator = (Lorneren.Operator)Util.Parse<Lorneren.Operator>( data.GetString( "Operator" ) );
 
         skillMode = (SkillMode)Util.Parse<SkillMode>( data.GetString( "SkillMode" ) );
 
         Model = data.GetString( "Model" );
         Skin = data.GetString( "Skin" );
         Particle = data.GetString( "Particle" );
         Sound = data.GetString( "Sound" );
         // The position is read as floats, so fractional offsets are kept.
         PositionX = data.GetFloat( "PositionX" );
         PositionY = data.GetFloat( "PositionY" );
     }
     #endregion
 }
