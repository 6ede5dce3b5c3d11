/*
 * Loads the "Tower" table into a static TowerData list shared by every caller and finds rows by
 * id. loadDatas hands the table name to the base DataTable loader, whose rows come back through
 * InsertData. Each row becomes a TowerData, appended unless an equal one is already listed.
 */
using Lorneren;
 using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class TowerTable : DataTable
 {
     static List<TowerData> s_datas = new List<TowerData>();
     public static List<TowerData> Datas { get { return s_datas; } }
 
     private const string tableName = "Tower";
 
     public TowerTable( )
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
                 TowerData data = new TowerData( datas[ i ] );
                 if( !Datas.Contains( data ) ) Datas.Add( data );
             }
         }
     }
 
     /// <summary>
     /// Returns the first row with the given id, or null when none matches.
     /// </summary>
     public static TowerData GetData( int id )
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
