/*
 * Carries the text, OK label, amount and price type for a priced confirmation popup. The
 * constructor sets them all, and their setters are protected.
 */
using UnityEngine;

public class CommonConfirmGoldPopupData : PopupData
{
    public string okText { get; protected set; }
    public string desc { get; protected set; }
    public int value { get; protected set; }
    public PriceType priceType { get; protected set; }
    public CommonConfirmGoldPopupData(string desc, string okText, int value, PriceType priceType)
    {
        this.desc = desc;
        this.okText = okText;
        this.value = value;
        this.priceType = priceType;
    }
}
