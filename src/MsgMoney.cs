/*
 * Show must run before a purchase, because it sets the charge and the callbacks that the buy and
 * result handlers read. The charge's enum name serves both as the dialog's text and as the product
 * name passed to Billing. Billing later answers through OnBillingResult with a paid flag.
 */
using System;

/// <summary>
/// The purchase dialog. Buying pays through Billing; once paid it counts the purchase in the
/// player's payment history, grants the goods, calls onSuccess, then saves. Unpaid or cancelled,
/// it calls onCancel.
/// </summary>
public class MsgMoney : MsgBoxBase
{
    public enum ChargeType
    {
        BuyCoins,
        BuyVip,
        BuyWeaponTopLevel,
        BuyGodWeaponGifts,
        BuyFinalGodGift
    }

    public const int CoinPack = 4500;

    public UILabel Text;
    protected ChargeType Charge;
    protected Action OnSuccess;
    protected Action OnCancel;

    public override MsgBoxType BoxType
    {
        get { return MsgBoxType.Money; }
    }

    public void Show(ChargeType type, Action onSuccess, Action onCancel, bool closeOnPaid, bool fromGift = false, bool fromTopLevel = false)
    {
        Charge = type;
        OnSuccess = onSuccess;
        OnCancel = onCancel;
        Text.text = type.ToString();
        ShowBox();
    }

    public void OnBuyClicked()
    {
        Billing.Buy(Charge.ToString(), OnBillingResult);
    }

    public void OnCancelClicked()
    {
        OnCloseClicked();
        if (OnCancel != null)
            OnCancel();
    }

    void OnBillingResult(bool paid)
    {
        if (!paid)
        {
            // The unpaid path reuses the cancel button's handler, so the box closes and OnCancel
            // runs.
            OnCancelClicked();
            return;
        }
        OnCloseClicked();
        // The player's per-charge count goes up before any goods are granted.
        Player.Instance[Charge]++;
        // BuyVip and BuyWeaponTopLevel grant nothing in this switch; only the count and the
        // callback follow.
        switch (Charge)
        {
            case ChargeType.BuyCoins:
                Player.Instance.Coin += CoinPack;
                break;
            case ChargeType.BuyGodWeaponGifts:
                Player.Instance.BuyGodLaserWeaponGift();
                break;
            case ChargeType.BuyFinalGodGift:
                Player.Instance.BuyBiggerGodWeaponGift(true);
                break;
        }
        if (OnSuccess != null)
            OnSuccess();
        // Saving comes after OnSuccess, so whatever the callback changes is saved as well.
        Player.Instance.SaveArchive();
    }
}
