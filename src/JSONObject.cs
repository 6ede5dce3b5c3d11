using System.Collections.Generic;
using System.Globalization;
using System.Text.Json;

/// <summary>
/// One JSON object (a table row or a server reply) with typed getters. Missing keys and JSON
/// nulls read as absent: Get gives null, GetString "", the numbers 0.
/// </summary>
public class JSONObject
{
    JsonElement m_element;

    /// <summary>
    /// Text that is not a JSON object gives an empty object.
    /// </summary>
    public JSONObject( string json )
    {
        try
        {
            using( JsonDocument document = JsonDocument.Parse( json ) )
            {
                m_element = document.RootElement.Clone();
            }
        }
        catch( JsonException )
        {
        }
    }

    internal JSONObject( JsonElement element )
    {
        m_element = element;
    }

    bool tryGet( string key, out JsonElement value )
    {
        if( m_element.ValueKind == JsonValueKind.Object && m_element.TryGetProperty( key, out value ) && value.ValueKind != JsonValueKind.Null )
        {
            return true;
        }
        value = default( JsonElement );
        return false;
    }

    /// <summary>
    /// The value as string, long or double, bool, JSONObject or List&lt;object&gt;; null when missing.
    /// </summary>
    public object Get( string key )
    {
        JsonElement value;
        return tryGet( key, out value ) ? toObject( value ) : null;
    }

    static object toObject( JsonElement value )
    {
        switch( value.ValueKind )
        {
            case JsonValueKind.String: return value.GetString();
            case JsonValueKind.Number:
                long l;
                if( value.TryGetInt64( out l ) ) return l;
                return value.GetDouble();
            case JsonValueKind.True: return true;
            case JsonValueKind.False: return false;
            case JsonValueKind.Object: return new JSONObject( value );
            case JsonValueKind.Array:
                List<object> list = new List<object>();
                foreach( JsonElement item in value.EnumerateArray() )
                {
                    list.Add( item.ValueKind == JsonValueKind.Null ? null : toObject( item ) );
                }
                return list;
        }
        return null;
    }

    /// <summary>
    /// Never null: "" when missing; a number, bool, object or array as its JSON text.
    /// </summary>
    public string GetString( string key )
    {
        JsonElement value;
        if( !tryGet( key, out value ) ) return "";
        return value.ValueKind == JsonValueKind.String ? value.GetString() : value.GetRawText();
    }

    double getNumber( string key )
    {
        JsonElement value;
        if( tryGet( key, out value ) )
        {
            double d;
            if( value.ValueKind == JsonValueKind.Number ) return value.GetDouble();
            if( value.ValueKind == JsonValueKind.String && double.TryParse( value.GetString(), NumberStyles.Float, CultureInfo.InvariantCulture, out d ) ) return d;
        }
        return 0;
    }

    public int GetInt( string key )
    {
        return (int)getNumber( key );
    }

    public long GetLong( string key )
    {
        JsonElement value;
        long l;
        // Read directly when possible, so large values keep every digit.
        if( tryGet( key, out value ) && value.ValueKind == JsonValueKind.Number && value.TryGetInt64( out l ) ) return l;
        return (long)getNumber( key );
    }

    public float GetFloat( string key )
    {
        return (float)getNumber( key );
    }

    public JSONObject GetJSONObject( string key )
    {
        JsonElement value;
        if( tryGet( key, out value ) && value.ValueKind == JsonValueKind.Object )
        {
            return new JSONObject( value );
        }
        return null;
    }
}
