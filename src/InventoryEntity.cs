/*
 * Holds an inventory entry's background color, image and icon file names, sort order, price and
 * importance flag, all read from a JSON object. Init and Update both run the base version first
 * and then the same setDatas step, so creation and later updates parse fields the same way.
 */
using UnityEngine;

public class InventoryEntity : RHEntity
{
    public InventoryEntity(JSONObject data = null)
        : base(null)
    {        
        // With null data no field is set here, so Init must be called later to fill the entry.
        if(data != null)
        {
            Init(data);
        }
    }

    //================================================================================
    //   member variable
    //================================================================================
    public Color BgColor { get; protected set; }
    public string ImageFileName { get; protected set; }
    public string IconFileName { get; protected set; }
    public int SortIndex { get; protected set; }
    public int Price { get; protected set; }
    public bool Important { get; protected set; }

    //================================================================================
    //   member function
    //================================================================================
    public override void Init(JSONObject data)
    {
        base.Init(data);

        setDatas(data);
    }

    public override void Update(JSONObject data)
    {
        base.Update(data);

        setDatas(data);
    }

    private void setDatas(JSONObject data)
    {
        //--------------------------------
        //   無いデーターを読まないように
        //--------------------------------
        if(data.Get("Color") != null     ) { BgColor = Util.hexToColor(data.GetString("Color")); }
        // Keys absent from the data leave the property's earlier value in place, so an Update with
        // partial data keeps what it had.
        if(data.Get("IconFileName") != null    ) { IconFileName = data.GetString("IconFileName"); }
        if(data.Get("ImageFileName") != null    ) { ImageFileName = data.GetString("ImageFileName"); }
        // Unlike the guarded keys, SortIndex and Price are assigned on every call, even when the
        // key is missing.
        SortIndex = data.GetInt("SortIndex");
        Price = data.GetInt("Price");
        // Only the value 1 makes the entry important; any other integer sets it to false.
        if(data.Get("Important") != null ) { Important = 1 == data.GetInt("Important"); }        
    }
}
