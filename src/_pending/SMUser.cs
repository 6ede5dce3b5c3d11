// PLACEHOLDER from gaps/signatures.cs.txt: replace with the real type in src/<Type>.cs and delete this file.
using System;
using System.Collections.Generic;
using UnityEngine;

public class SMUser : DH_Singleton<SMUser>
{
    public static bool TouchEnabled;
    public SMCharacter EquipCharacter { get { return null; } }
    public int UseUniqueKey { get { return 0; } }
    public int UniqueKey { get; set; }
    public Action<int> OnChangeBox;
    public void GainReward(RewardResult r) { }
    public void GainReward(RewardPoolData pool) { }
    public void AddBox(Box box, bool b) { }
    public void SaveCharacterData() { }
    public void SaveLastConnectTime() { }
    public PopupUI ShowShopPopup(ShopPopupData d) { return null; }
    public void DestoryShopPopup() { }
}
