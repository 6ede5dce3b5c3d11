using System;
using SA.Common.Pattern;

/// <summary>
/// Saves and loads strings in cloud saved-game snapshots named after the DataType.
/// </summary>
public class CloudManager : Singleton<CloudManager>
{
	private const string LOAD_DATA_NOT_FOUND = "loadData_NotFound";

	public enum DataType
	{
		Coupon,
	}

	// The callback gets the success flag and the data that was saved.
	public void SaveData(DataType type, string data, Action<bool, string> finishedCallback)
	{
		Singleton<GooglePlaySavedGamesManager>.Instance.SaveSnapshot(type.ToString(), data, delegate(bool isSuccess) {
			if(finishedCallback != null)
			{
				finishedCallback(isSuccess, data);
			}
		});
	}

	// The string is never null: with no snapshot yet the load fails with LOAD_DATA_NOT_FOUND, which
	// the caller takes as a first load with nothing saved.
	public void LoadData(DataType type, Action<bool, string> finishedCallback)
	{
		Singleton<GooglePlaySavedGamesManager>.Instance.LoadSnapshot(type.ToString(), delegate(bool isFound, string data) {
			if(finishedCallback != null)
			{
				if(isFound && data != null)
				{
					finishedCallback(true, data);
				}
				else
				{
					finishedCallback(false, LOAD_DATA_NOT_FOUND);
				}
			}
		});
	}
}
