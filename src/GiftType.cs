/// <summary>
/// Gift packs ViewGift shows; all but SWeapon and GodWeapon charge as BuyVip.
/// </summary>
public enum GiftType
{
    None,
    SWeapon,
    GodWeapon,
    VipShow,
    VipCondition
}
