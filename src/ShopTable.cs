/*
 * Loads the "Shops" table into one static list of ShopData and answers lookups against it.
 * loadDatas asks the base DataTable to read the local file, and InsertData turns each JSON row
 * into a ShopData and appends it. Every static GetData overload then scans that list in load
 * order. Because the list is static, every ShopTable instance and every caller share the same
 * rows.
 */
using Lorneren;
 using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class ShopTable : Lorneren.DataTable
 {
     static List<ShopData> s_datas = new List<ShopData>();
     public static List<ShopData> Datas { get { return s_datas; } }
 
     private const string tableName = "Shops";
 
     public ShopTable( )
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
                 ShopData data = new ShopData( datas[ i ] );
                 // Duplicate detection depends on how ShopData compares for equality; a freshly
                 // built row is skipped only if it equals one already in the list.
                 if( !Datas.Contains( data ) ) Datas.Add( data );
             }
         }
     }
 
     /// <summary>
     /// Returns the first row whose id matches, or null; the scan is linear, so its cost grows with
     /// the table.
     /// </summary>
     public static ShopData GetData( int id )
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
 
     public static ShopData GetData( string oneInappID )
     {
         for(int i = 0 ; i < Datas.Count ; ++i)
         {
             if( Datas[i].oneInappID == oneInappID )
                 return Datas[i];
         }
         return null;
     }
 
     /// <summary>
     /// Builds a new list on each call, so callers may add or remove entries without touching
     /// Datas, though the ShopData objects themselves are shared.
     /// </summary>
     public static List<ShopData> GetData( ShopData.Type type )
     {
         List<ShopData> shopDatas = new List<ShopData>();
         for(int i = 0 ; i < Datas.Count ; ++i)
         {
             if( Datas[i].type == type )
             {
                 shopDatas.Add( Datas[i] );
             }
         }
         return shopDatas;
     }
 
     public static List<ShopData> GetData( ShopData.ExtraType type )
     {
         List<ShopData> shopDatas = new List<ShopData>();
         for(int i = 0 ; i < Datas.Count ; ++i)
         {
             if( Datas[i].extraType == type )
             {
                 shopDatas.Add( Datas[i] );
             }
         }
         return shopDatas;
     }
 
     public static List<String> GetDataOneStoreInapp()
     {
         List<String> InAppList = new List<String>();
         for(int i = 0 ; i < Datas.Count ; ++i)
         {
             // Ids of one character or fewer are left out, so an empty or single-character value
             // never reaches the returned list.
             if( Datas[i].oneInappID != null && 1 <Datas[i].oneInappID.Length )
                 InAppList.Add( Datas[i].oneInappID );
         }
         return InAppList;
     }
 }
