using System;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Shared helpers: the save-data cipher, enum parsing, colours, reward icons and small object
/// helpers.
/// </summary>
public static class Util
{
    #region Save data
    static byte[] s_key;

    /// <summary>
    /// AES key: the SHA-256 hash of Config.ENCRYPT_KEY.
    /// </summary>
    static byte[] key
    {
        get
        {
            if( s_key == null )
            {
                s_key = SHA256.HashData( Encoding.UTF8.GetBytes( Config.ENCRYPT_KEY ) );
            }
            return s_key;
        }
    }

    /// <summary>
    /// AES-CBC with a fresh IV written before the cipher text; the whole is Base64.
    /// </summary>
    public static string Encrypt( string s )
    {
        using( Aes aes = Aes.Create() )
        {
            aes.Key = key;
            aes.GenerateIV();
            byte[] cipher = aes.EncryptCbc( Encoding.UTF8.GetBytes( s ), aes.IV );
            byte[] result = new byte[ aes.IV.Length + cipher.Length ];
            Buffer.BlockCopy( aes.IV, 0, result, 0, aes.IV.Length );
            Buffer.BlockCopy( cipher, 0, result, aes.IV.Length, cipher.Length );
            return Convert.ToBase64String( result );
        }
    }

    public static string Decrypt( string s )
    {
        byte[] data = Convert.FromBase64String( s );
        using( Aes aes = Aes.Create() )
        {
            aes.Key = key;
            int ivLength = aes.BlockSize / 8;
            byte[] iv = new byte[ ivLength ];
            Buffer.BlockCopy( data, 0, iv, 0, ivLength );
            byte[] plain = aes.DecryptCbc( new ReadOnlySpan<byte>( data, ivLength, data.Length - ivLength ), iv );
            return Encoding.UTF8.GetString( plain );
        }
    }
    #endregion

    /// <summary>
    /// The member of T named s exactly, or the member of that value when s is a number. For ""
    /// or an unknown name: the member named "None" when T has one, else default(T).
    /// </summary>
    public static object Parse<T>( string s ) where T : struct, Enum
    {
        if( !string.IsNullOrEmpty( s ) )
        {
            foreach( string name in Enum.GetNames( typeof( T ) ) )
            {
                if( name == s )
                {
                    return Enum.Parse<T>( name );
                }
            }

            long number;
            if( long.TryParse( s, NumberStyles.Integer, CultureInfo.InvariantCulture, out number ) )
            {
                return (T)Enum.ToObject( typeof( T ), number );
            }
        }

        T none;
        if( Enum.TryParse<T>( "None", out none ) )
        {
            return none;
        }
        return default( T );
    }

    public static float RandFloat( float min, float max )
    {
        return UnityEngine.Random.Range( min, max );
    }

    /// <summary>
    /// "RRGGBB" or "RRGGBBAA", with or without a leading '#'; alpha is 1 when not given.
    /// </summary>
    public static Color hexToColor( string hex )
    {
        hex = hex.TrimStart( '#' );
        float r = byte.Parse( hex.Substring( 0, 2 ), NumberStyles.HexNumber ) / 255f;
        float g = byte.Parse( hex.Substring( 2, 2 ), NumberStyles.HexNumber ) / 255f;
        float b = byte.Parse( hex.Substring( 4, 2 ), NumberStyles.HexNumber ) / 255f;
        float a = 8 <= hex.Length ? byte.Parse( hex.Substring( 6, 2 ), NumberStyles.HexNumber ) / 255f : 1f;
        return new Color( r, g, b, a );
    }

    /// <summary>
    /// The sprite name of a reward's icon: fixed names for the currencies and the tower ticket,
    /// the row's IconFileName for items, materials, potions and boxes, "" otherwise.
    /// </summary>
    public static string GetRewardTypeIconFileName( RewardType type, int id )
    {
        switch( type )
        {
            case RewardType.Gold:
                return "gold";
            case RewardType.Diamond:
                return "dia";
            case RewardType.TowerTicket:
                return "icon_towerticket";
            case RewardType.Item:
                ItemData itemData = ItemTable.GetData( id );
                return itemData ? itemData.IconFileName : "";
            case RewardType.Material:
                MaterialData materialData = MaterialTable.GetData( id );
                return materialData ? materialData.IconFileName : "";
            case RewardType.Potion:
                PotionData potionData = PotionTable.GetData( id );
                return potionData ? potionData.IconFileName : "";
            case RewardType.Box:
                BoxData boxData = BoxTable.GetData( id );
                return boxData ? boxData.IconFileName : "";
        }
        return "";
    }

    /// <summary>
    /// Puts the spine's renderer at the NGUI depth; a null spine is skipped.
    /// </summary>
    public static void SetSpineDepth( Spine.Unity.SkeletonAnimation spine, int depth )
    {
        if( spine )
        {
            Renderer renderer = spine.GetComponent<Renderer>();
            if( renderer )
            {
                renderer.sortingOrder = depth;
            }
        }
    }

    public static void SetUISpriteFileName( UISprite sprite, string fileName )
    {
        sprite.spriteName = fileName;
    }

    /// <summary>
    /// Instantiates the prefab under parent at local position zero and scale one, and returns its
    /// T; null when there is no prefab or the copy has no T.
    /// </summary>
    public static T CreateObject<T>( Transform parent, GameObject prefab ) where T : Component
    {
        if( prefab == null )
        {
            return null;
        }

        GameObject go = UnityEngine.Object.Instantiate( prefab );
        Transform transform = go.transform;
        transform.parent = parent;
        transform.localScale = Vector3.one;
        transform.localPosition = Vector3.zero;
        return go.GetComponent<T>();
    }
}
