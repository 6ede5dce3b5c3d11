/*
 * Pairs a SkillData row with a per-instance value and chance. It can be built directly or from a
 * saved dictionary, and GetSaveData writes the same three keys, ID, Value and Chance, back out.
 */
using System;
 using System.Collections.Generic;
 using UnityEngine;
 
 public class Skill : Nullable
 {
     public Skill( SkillData skillData, float value, float chance )
     {
         SkillData = skillData;
         Value = value;
         Chance = chance;
     }
 
     public Skill( Dictionary<string, object> dict )
     {
         // The boxed ID must be exactly a long for this unbox to succeed; an int or string there
         // throws InvalidCastException.
         int id = (int)(System.Int64)dict[ "ID" ];
         SkillData = SkillTable.GetData( id );
 
         float value = 0f;
         // TryParse sets value to 0 on failure, so an unparsable Value or Chance becomes 0 rather
         // than keeping the earlier number.
         float.TryParse( dict[ "Value" ].ToString(), out value );
         Value = value;
 
         float.TryParse( dict[ "Chance" ].ToString(), out value );
         Chance = value;
     }
 
     public SkillData SkillData { get; protected set; }
     public float Value { get; set; }
     public float Chance { get; protected set; }
 
     public Dictionary<string, object> GetSaveData()
     {
         Dictionary<string, object> rtnDict = new Dictionary<string, object>();
         // When the truth test on SkillData fails, the result is an empty dictionary with no ID,
         // Value or Chance keys.
         if( SkillData )
         {
             rtnDict.Add( "ID", SkillData.id );
             rtnDict.Add( "Value", Value );
             rtnDict.Add( "Chance", Chance );
         }
         return rtnDict;
     }
 }
