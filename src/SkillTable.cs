/*
 * Loads the "Skills" table into a static list of SkillData shared by all callers and finds rows by
 * id. InsertData appends each parsed row unless the list already contains an equal one. Skill's
 * dictionary constructor relies on GetData to resolve its saved ID.
 */
using Lorneren;
 using System;
 using System.Collections.Generic;
 
 public class SkillTable : Lorneren.DataTable
 {
     static List<SkillData> s_datas = new List<SkillData>();
     public static List<SkillData> Datas { get { return s_datas; } }
 
     private const string tableName = "Skills";
 
     public SkillTable( )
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
                 SkillData data = new SkillData( datas[ i ] );
                 if( !Datas.Contains( data ) ) Datas.Add( data );
             }
         }
     }
 
     /// <summary>
     /// A linear scan that returns the first row with a matching id, or null when none matches.
     /// </summary>
     public static SkillData GetData( int id )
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
