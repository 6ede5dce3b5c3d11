/// <summary>
/// The names are also the LangPack keys of the messages.
/// </summary>
public enum CouponResult
{
    CouponSuccess,
    CouponSuccessAlready,
    CouponErrorNumber,
    CouponErrorDate,
    PleaseCheckInternet
}
