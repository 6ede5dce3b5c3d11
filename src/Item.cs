/*
 * Pairs an ItemData with a count; an item can be built directly or from a dictionary with "ID" and
 * "Count" keys, and GetSaveData writes those two keys back.
 */
using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// アイテムクラス
/// </summary>
public class Item : InventoryObject {

    #region コンストラクタ
    /// <summary>
    /// アイテムデータと個数からアイテムを生成する
    /// </summary>
	public Item( ItemData itemData, int count = 0 ) {
        m_data = itemData;
        Count = count;
	}

    /// <summary>
    /// 辞書型からアイテムを生成する
    /// </summary>
    public Item(Dictionary<string, object> dict)
    {
        // Unboxing needs the exact boxed type, so these values must be stored as long or the cast
        // throws.
        int id = (int)((long)dict["ID"]);
        m_data = ItemTable.GetData(id);
        Count = (int)((long)dict["Count"]);
    }
    #endregion

    #region 情報取得系
    /// <summary>
    /// データを保存する為の辞書型にアイテム情報を格納して返す
    /// </summary>
    public override Dictionary<string, object> GetSaveData()
    {
        var dict = new Dictionary<string, object>();
        // Only the data's id is saved, not the whole ItemData.
        dict.Add("ID", Data.id);
        dict.Add("Count", Count);

        return dict;
    }        
    #endregion
}
