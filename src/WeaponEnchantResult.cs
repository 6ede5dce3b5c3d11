/// <summary>
/// 0 to 4: an attempt was made. The lack results lie outside that range: nothing was tried.
/// </summary>
public enum WeaponEnchantResult
{
    Succeed = 0,
    Fail = 1,
    Destroy = 2,
    LackMaterial = 10,
    LackWealth = 11
}
