using System.Collections.Generic;
using System.Text.Json;
using UnityEngine;

namespace Lorneren
{
    /// <summary>
    /// Base of the data tables: reads a table file (a JSON array of rows) and hands its rows to
    /// InsertData.
    /// </summary>
    public class DataTable
    {
        /// <summary>
        /// Reads the Resources file "Table/" + tableName. Every table here ships with the game, so
        /// <paramref name="local"/> is always true.
        /// </summary>
        protected void LoadLocalFile( string tableName, bool local )
        {
            TextAsset asset = Resources.Load<TextAsset>( "Table/" + tableName );
            if( asset == null )
            {
                Debug.LogError( "Table not found: " + tableName );
                return;
            }

            List<JSONObject> datas = new List<JSONObject>();
            using( JsonDocument document = JsonDocument.Parse( asset.text ) )
            {
                foreach( JsonElement row in document.RootElement.EnumerateArray() )
                {
                    datas.Add( new JSONObject( row.Clone() ) );
                }
            }
            InsertData( datas );
        }

        public virtual void InsertData( List<JSONObject> datas )
        {
        }
    }
}
