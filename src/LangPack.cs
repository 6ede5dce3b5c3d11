using System.Collections.Generic;

/// <summary>
/// The game's strings in the current language, read from the "LangPack" table on first use
/// (rows: "name" is the key, "English" and "Korean" the texts).
/// </summary>
public class LangPack : Lorneren.DataTable
{
    public enum LangType
    {
        korea,
        english
    }

    public static LangType langType = LangType.english;

    static Dictionary<string, JSONObject> s_datas;

    private const string tableName = "LangPack";

    LangPack( )
    {
    }

    public override void InsertData( List<JSONObject> datas )
    {
        if( datas != null )
        {
            for( int i = 0; i < datas.Count; ++i )
            {
                string key = datas[ i ].GetString( "name" );
                if( !s_datas.ContainsKey( key ) ) s_datas.Add( key, datas[ i ] );
            }
        }
    }

    /// <summary>
    /// The key itself when it has no string in the current language.
    /// </summary>
    public static string Get( string key )
    {
        if( s_datas == null )
        {
            s_datas = new Dictionary<string, JSONObject>();
            new LangPack().LoadLocalFile( tableName, true );
        }

        JSONObject data;
        if( s_datas.TryGetValue( key, out data ) )
        {
            string text = data.GetString( langType == LangType.korea ? "Korean" : "English" );
            if( 0 < text.Length )
            {
                return text;
            }
        }
        return key;
    }
}
