/*
 * Awake publishes the instance and hides the panel, so show must be called to open it. show stores
 * the type and callbacks and picks the sprite "Gift" plus the type name, such as GiftGodWeapon.
 * Only a paid purchase reaches OnGiftBought.
 */
using System;
using UnityEngine;

/// <summary>
/// Shows a gift pack: buying goes through MsgMoney with the gift's charge type, then onBuy;
/// closing calls onClose. VipShow only shows the VIP's gift.
/// </summary>
public class ViewGift : MonoBehaviour
{
    public static ViewGift Instance;

    public UISprite GiftSprite;
    public GameObject BuyButton;
    protected GiftType Type;
    protected Action OnBuy;
    protected Action OnClose;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void show(GiftType type, Action onBuy = null, Action onClose = null, bool fromVipIcon = false)
    {
        Type = type;
        OnBuy = onBuy;
        OnClose = onClose;
        GiftSprite.spriteName = "Gift" + type;
        // For VipShow only, the buy button is hidden, so the panel can only be closed.
        BuyButton.SetActive(type != GiftType.VipShow);
        gameObject.SetActive(true);
    }

    public void OnBuyClicked()
    {
        MsgMoney msg = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money) as MsgMoney;
        // No cancel callback is passed, so an unpaid or cancelled purchase leaves the gift panel
        // open.
        msg.Show(GetChargeType(Type), OnGiftBought, null, true, true);
    }

    public void OnCloseClicked()
    {
        gameObject.SetActive(false);
        if (OnClose != null)
            OnClose();
    }

    void OnGiftBought()
    {
        // The panel hides before onBuy runs, so onBuy can open it again.
        gameObject.SetActive(false);
        if (OnBuy != null)
            OnBuy();
    }

    static MsgMoney.ChargeType GetChargeType(GiftType type)
    {
        // SWeapon maps to BuyGodWeaponGifts and GodWeapon to BuyFinalGodGift; every other type,
        // None included, maps to BuyVip.
        switch (type)
        {
            case GiftType.SWeapon:
                return MsgMoney.ChargeType.BuyGodWeaponGifts;
            case GiftType.GodWeapon:
                return MsgMoney.ChargeType.BuyFinalGodGift;
            default:
                return MsgMoney.ChargeType.BuyVip;
        }
    }
}
