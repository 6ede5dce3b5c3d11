/*
 * Tracks item counts by item id, stored in PlayerPrefs as an encrypted JSON array of per-item save
 * data. Each add or sale saves straight away.
 */
using UnityEngine;
using System.Collections.Generic;
using MiniJSON;

public class ItemManager : DH_Singleton<ItemManager> {
	public Dictionary<int, Item> Items = new Dictionary<int, Item>();

	public void LoadDatas() {

		//리셋.
		Items.Clear();
		// 로드
		string json = PlayerPrefs.GetString(Config.SAVE_ITEM_KEY, string.Empty);
		if(0 < json.Length)
		{
			json = Util.Decrypt(json);

			List<object> list = Json.Deserialize(json) as List<object>;
			foreach(Dictionary<string, object> data in list)
			{
				// MiniJSON returns whole numbers as long, so each value is unboxed as long and
				// then narrowed to int.
				int itemId = (int)(long)data["ID"];
				int itemCount = (int)(long)data["Count"];

				// Entries with a repeated ID are merged by adding their counts instead of raising
				// an error.
				if(Items.ContainsKey(itemId))
				{
					Items[itemId].Add(itemCount);
				}
				else
				{
					Items.Add(itemId, new Item(ItemTable.GetData(itemId), itemCount));
				}
			}
		}
	}

	public void SaveItems() {
		UI_Singleton<BadgeManager>.Instance.UpdateAwaken();
		List<Dictionary<string, object>> datas = new List<Dictionary<string, object>>();
		foreach(KeyValuePair<int, Item> pair in Items)
		{
			datas.Add(pair.Value.GetSaveData());
		}
		
		string json = Json.Serialize(datas);
		PlayerPrefs.SetString(Config.SAVE_ITEM_KEY, Util.Encrypt(json));
	}

	/// <summary>
	/// value may be negative, as CheckMaterialWithRecipe uses it to spend items.
	/// </summary>
	public void AddItem(int id, int value)
	{
		if(Items.ContainsKey(id))
		{
			Items[id].Add(value);
		}
		else
		{
			Items.Add(id, new Item(ItemTable.GetData(id), value));
		}
		SaveItems();
	}

	public void SellItem(Item item, int value)
	{
		// Example: Price 5 and value 2 credits 10 gold and lowers the count by 2. Nothing happens
		// if Count is below value.
		if(item && item.Count >= value)
		{
			Wealth.Instance.AddGold(item.Data.Price * value);
			
			item.Add(-value);
			
			SaveItems();
		}
	}

	/// <summary>
	/// Returns only items whose count is above zero.
	/// </summary>
	public List<Item> ValidItemlList
	{
		get
		{
			List<Item> retList = new List<Item>();
			
			foreach(KeyValuePair<int,Item> pair in Items)
			{
				if(0 < pair.Value.Count) retList.Add(pair.Value);
			}
			
			return retList;
		}
	}

	public int GetItemCount(int id)
	{
		if(Items.ContainsKey(id))
		{
			return Items[id].Count;
		}
		
		return 0;
	}


}
