using System.Collections.Generic;

/// <summary>
/// An owned stack or instance of an inventory row: its data, count and user-unique key.
/// </summary>
public abstract class InventoryObject : Nullable
{
	protected InventoryEntity m_data;

	public InventoryEntity Data { get { return m_data; } }

	public int Count { get; protected set; }

	public int Key { get; protected set; }

	public void SetKey(int key)
	{
		Key = key;
	}

	// A negative value deducts; the count is not clamped.
	public void Add(int value)
	{
		Count += value;
	}

	public abstract Dictionary<string, object> GetSaveData();
}
