/*
 * Loads the "Units" table into a static UnitData list shared by every caller and finds units by
 * id. InsertData converts each JSON row into a UnitData and appends it unless an equal entry is
 * already present. TowerData resolves its monster and boss ids through GetData.
 */
using Lorneren;
 using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class UnitTable : Lorneren.DataTable
 {
     static List<UnitData> s_datas = new List<UnitData>();
     public static List<UnitData> Datas { get { return s_datas; } }
 
     private const string tableName = "Units";
 
     public static int TRAINING_MAX_ID = 30;
 
     public UnitTable( )
     {
     }
 
     public void loadDatas( )
     {
         LoadLocalFile( tableName, true );
     }
 
     public override void InsertData( List<JSONObject> datas )
     {
         if( datas != null )
         {
             for( int i = 0; i < datas.Count; ++i )
             {
                 UnitData data = new UnitData( datas[ i ] );
                 if( !Datas.Contains( data ) ) Datas.Add( data );
             }
         }
     }
 
     /// <summary>
     /// A linear scan that returns the first unit with this id, or null, which GetMonster and
     /// GetBoss pass straight through to their callers.
     /// </summary>
     public static UnitData GetData( int id )
     {
         for(int i = 0 ; i < Datas.Count ; ++i)
         {
             if( Datas[i].id == id )
             {
                 return Datas[i];
             }
         }
         return null;
     }
 }
