/*
 * Loads the "Tutorial" table into a static TutorialData list shared by every caller and finds
 * steps by id. The base DataTable loader delivers rows to InsertData, which builds a TutorialData
 * from each and appends it unless the list already contains an equal one.
 */
using Lorneren;
 using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class TutorialTable : Lorneren.DataTable
 {
     static List<TutorialData> s_datas = new List<TutorialData>();
     public static List<TutorialData> Datas { get { return s_datas; } }
 
     private const string tableName = "Tutorial";
 
     public TutorialTable( )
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
                 TutorialData data = new TutorialData( datas[ i ] );
                 if( !Datas.Contains( data ) ) Datas.Add( data );
             }
         }
     }
 
     /// <summary>
     /// A linear scan in load order: the first match wins, and null means no step has that id.
     /// </summary>
     public static TutorialData GetData( int id )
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
