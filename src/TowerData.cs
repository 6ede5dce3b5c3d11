/*
 * Describes one tower stage row: the monster and boss unit ids for each stage level, appearance
 * counts, a ticket cost, and the dialogue, music and boss caption settings. After the base entity
 * step, setDatas copies the JSON fields and splits the monster and boss lists on slashes.
 * GetMonster and GetBoss index those lists by stage level and resolve the ids through UnitTable.
 * The two drop-list methods merge the monster's and the boss's box-open ids for a level into one
 * list.
 */
using Lorneren;
 using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class TowerData : RHEntity 
 {
     public TowerData( JSONObject data = null )
         : base( null )
     {
         if( data != null )
             Init( data );
     }
 
     public int AppearBoss { get; protected set; }
     public int[] AppearMonsters { get; protected set; }
     public int[] AppearBosss { get; protected set; }
 
     public int AppearMonsterNumber { get; protected set; }
     public int AppearBossNumber { get; protected set; }
     public int Ticket { get; protected set; }
 
     public string CharacterDialogues { get; protected set; }
     public string BossDialogues { get; protected set; }
     public string EndCharacterDialogues { get; protected set; }
     public string EndBossDialogues { get; protected set; }
     public string BGM { get; protected set; }
     public string BossCaptionName { get; protected set; }
     public string BossCaption { get; protected set; }
     public string CaptionBossImageFile { get; protected set; }
     public string BossCaptionNameFile { get; protected set; }
     public string BossCaptionBGColor { get; protected set; }
     public int BossCaptionImagePositionX { get; protected set; }
     public int BossCaptionImagePositionY { get; protected set; }
 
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
         // Only a missing key is skipped here; a present but empty string splits into one empty
         // piece, and int.Parse then throws.
         if( data.Get("AppearMonsters") != null )
         {
             string[] appearMonsters = data.GetString( "AppearMonsters" ).Split( '/' );
             this.AppearMonsters = new int[ appearMonsters.Length ];
             for(int i = 0 ; i < appearMonsters.Length ; ++i)
             {
                 this.AppearMonsters[ i ] = int.Parse( appearMonsters[ i ] );
             }
         }
 
         if( data.Get("AppearBosss") != null )
         {
             string[] appearBosss = data.GetString( "AppearBosss" ).Split( '/' );
             this.AppearBosss = new int[ appearBosss.Length ];
             for(int i = 0 ; i < appearBosss.Length ; ++i)
             {
                 this.AppearBosss[ i ] = int.Parse( appearBosss[ i ] );
             }
         }
 
         this.Ticket = data.GetInt( "Ticket" );
         this.AppearMonsterNumber = data.GetInt( "AppearMonsterNumber" );
         this.AppearBossNumber = data.GetInt( "AppearBossNumber" );
         this.CharacterDialogues = data.GetString( "CharacterDialogues" );
         this.BossDialogues = data.GetString( "BossDialogues" );
         this.EndCharacterDialogues = data.GetString( "EndCharacterDialogues" );
         this.EndBossDialogues = data.GetString( "EndBossDialogues" );
         this.BGM = data.GetString( "BGM" );
         this.BossCaptionName = data.GetString( "BossCaptionName" );
         this.BossCaption = data.GetString( "BossCaption" );
         this.CaptionBossImageFile = data.GetString( "CaptionBossImageFile" );
         this.BossCaptionNameFile = data.GetString( "BossCaptionNameFile" );
         this.BossCaptionBGColor = data.GetString( "BossCaptionBGColor" );
         this.BossCaptionImagePositionX = data.GetInt( "BossCaptionImagePositionX" );
         this.BossCaptionImagePositionY = data.GetInt( "BossCaptionImagePositionY" );
     }
     #endregion
 
     public UnitData GetMonster( StageLevel level )
     {
         // The stage level's numeric value is the index, so level 0 reads the first id. A level
         // past the end of the array throws IndexOutOfRangeException, and an id absent from
         // UnitTable yields null.
         return UnitTable.GetData( this.AppearMonsters[ (int)level ] );
     }
 
     public UnitData GetBoss( StageLevel level )
     {
         return UnitTable.GetData( this.AppearBosss[ (int)level ] );
     }
 
     /// <summary>
     /// Monster materials are copied as they are, repeats included, and boss materials are added
     /// only when not already present; with monster [1,2] and boss [2,3], the result is [1,2,3].
     /// </summary>
     public List<int> GetDropMaterialList( StageLevel level )
     {
         List<int> ids = new List<int>();
 
         UnitData monster = this.GetMonster( level );
         if( monster && monster.BoxOpenMaterials != null )
         {
             for( int i = 0; i < monster.BoxOpenMaterials.Length; ++i )
             {
                 ids.Add( monster.BoxOpenMaterials[ i ] );
             }
         }
 
         UnitData boss = this.GetBoss( level );
         if( boss && boss.BoxOpenMaterials != null )
         {
             for( int i = 0; i < boss.BoxOpenMaterials.Length; ++i )
             {
                 int id = boss.BoxOpenMaterials[ i ];
                 if( !ids.Contains( id ) )
                 {
                     ids.Add( id );
                 }
             }
         }
 
         return ids;
     }
 
     /// <summary>
     /// Uses the same merge as GetDropMaterialList but over BoxOpenItems: monster items keep their
     /// order and repeats, and boss items are appended only if new.
     /// </summary>
     public List<int> GetDropItemList( StageLevel level )
     {
         List<int> ids = new List<int>();
 
         UnitData monster = this.GetMonster( level );
         if( monster && monster.BoxOpenItems != null )
         {
             for( int i = 0; i < monster.BoxOpenItems.Length; ++i )
             {
                 ids.Add( monster.BoxOpenItems[ i ] );
             }
         }
 
         UnitData boss = this.GetBoss( level );
         if( boss && boss.BoxOpenItems != null )
         {
             for( int i = 0; i < boss.BoxOpenItems.Length; ++i )
             {
                 int id = boss.BoxOpenItems[ i ];
                 if( !ids.Contains( id ) )
                 {
                     ids.Add( id );
                 }
             }
         }
 
         return ids;
     }
 }
