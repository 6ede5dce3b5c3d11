/*
 * Wraps material table data and a held count as an inventory object. One constructor builds it
 * from table data with an explicit count and key, the other from saved ID and Count entries, and
 * GetSaveData writes those same two entries.
 */
using System.Collections.Generic;

public class SMMaterial : InventoryObject
{
    private MaterialData m_materialData;
    
    public SMMaterial(MaterialData data, int count, int key) {
        this.m_data = data;
        this.m_materialData = data;
        this.Count = count;
        this.Key = key;
    }
    /// <summary>
    /// The saved numbers must be boxed longs, because unboxing to long and then narrowing to int
    /// throws on any other boxed type.
    /// </summary>
    public SMMaterial(Dictionary<string, object> dict) {
        Count = (int)(long)dict["Count"];
        
        int id = (int)(long)dict["ID"];
        m_data = MaterialTable.GetData(id);
        m_materialData = m_data as MaterialData;
    }
    
    public MaterialData MaterialData {
        get { return m_materialData; }
    }
    
    public override Dictionary<string, object> GetSaveData() {
        Dictionary<string, object> dict = new Dictionary<string, object>();
        dict.Add("ID", Data.id);
        dict.Add("Count", Count);
        return dict;
    }
}
