using UnityEngine;

/// <summary>
/// Global constants: save keys, item ids, the store build, and the server addresses (settings, so
/// a run can point them at another machine).
/// </summary>
public static class Config
{
    public enum STORE_TYPE
    {
        GOOGLE,
    }

    public static STORE_TYPE store = STORE_TYPE.GOOGLE;

    // Servers
    public static string TIME_SERVER_URL = "http://www.google.com";
    public static string TIME_SERVER_SUB_URL = "http://203.0.113.10:8080";
    public static string RECEIPT_CHECK_URL = "http://203.0.113.20:8080/checkreceipt/checkReceipt";

    // Save data (PlayerPrefs keys)
    public const string SAVE_ATTENDANCE_KEY = "SAVE_ATTENDANCE_KEY";
    public const string SAVE_WEAPON_KEY = "SAVE_WEAPON_KEY";
    public const string SAVE_HIGH_WEAPON_ID_KEY = "SAVE_HIGH_WEAPON_ID_KEY";
    public const string SAVE_MATERIAL_KEY = "SAVE_MATERIAL_KEY";
    public const string SAVE_ITEM_KEY = "SAVE_ITEM_KEY";
    public const string SAVE_TOWER_LEVEL_RECORD_KEY = "SAVE_TOWER_LEVEL_RECORD_KEY";
    public const string SAVE_ROULETTE_KEY = "SAVE_ROULETTE_KEY";
    public const string SAVE_WEALTH_KEY = "SAVE_WEALTH_KEY";
    public const string SAVE_USER_KEY = "SAVE_USER_KEY";
    public const string SAVE_CHARACTER_KEY = "SAVE_CHARACTER_KEY";
    public const string SAVE_BOX_KEY = "SAVE_BOX_KEY";
    public const string SAVE_COLLECT_KEY = "SAVE_COLLECT_KEY";
    public const string SAVE_ACHIEVEMENT_KEY = "SAVE_ACHIEVEMENT_KEY";
    public const string SAVE_TUTORIAL_KEY = "SAVE_TUTORIAL_KEY";
    public const string SAVE_QUICK_SLOT_KEY = "SAVE_QUICK_SLOT_KEY";
    public const string SAVE_POTION_KEY = "SAVE_POTION_KEY";

    // Key of the save-data cipher (Util.Encrypt / Util.Decrypt)
    public const string ENCRYPT_KEY = "SM_SAVE_DATA_KEY";

    // Items
    public const int ITEM_ID_ENCHANT_STONE = 1;
    public const int ITEM_ID_AWAKEN_STONE = 2;
}
