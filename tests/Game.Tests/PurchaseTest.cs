/*
 * Drives the main menu's purchase and gift dialogs through their button handlers, then checks the
 * profile, the weapon state and the logged statistics events. Each test enters the menu through
 * Menu(). Most tests first try the unpaid path and assert that the Profile() text has not changed.
 * They then call Billing.SetPaidForTests(true), repeat the purchase, and assert the granted items
 * and the per-type charge count read through P's indexer. Events() captures the output of an
 * action, so each check covers only the calls inside that lambda.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using AutoGenerator;
using UVs.Enums;
using Xunit;

/// <summary>
/// The menu's purchases and gifts, paid when the test sets it; unpaid where the cancel path differs.
/// </summary>
public class PurchaseTest : GameTest
{
    static Player P { get { return Player.Instance; } }
    /// <summary>
    /// The money box is fetched again on every access and cast to MsgMoney, so every test sees the
    /// box currently held by MessageBoxManager.
    /// </summary>
    static MsgMoney Money { get { return (MsgMoney)MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money); } }
    static ViewGift Gift { get { return ViewGift.Instance; } }

    /// <summary>
    /// Coins, weapons and payment history as text.
    /// </summary>
    static string Profile()
    {
        // The parts are joined with no separator, so the string only serves for equality snapshots
        // and is not meant to be parsed back.
        return P.Coin + SerializeAble.SerializeArray(P.WeaponList.ToArray()) + SerializeAble.SerializeArray(P.PaymentHistories.ToArray());
    }

    /// <summary>
    /// The statistics events the action logged.
    /// </summary>
    static string Events(Action action)
    {
        // Captures the word after each "Statistical: " and joins the words with single spaces in
        // logged order. No events gives "", and two events give "A B".
        return string.Join(" ", Regex.Matches(Output(action), @"Statistical: (\w+)").Select(m => m.Groups[1].Value));
    }

    /// <summary>
    /// Enters the menu with the tutorial done.
    /// </summary>
    static ViewMain Menu()
    {
        // Marks tutorial node (1, 2) done so the tutorial overlay stays off, as
        // FinishedTutorialShowsNothing shows.
        P.updateTutorialData(1, 2);
        Load(SceneLoader.MainMenuScene);
        return View<ViewMain>(ViewType.Main);
    }

    /// <summary>
    /// A gift purchase takes two clicks: the gift view's buy button, then the money box's confirm.
    /// </summary>
    static void BuyGift()
    {
        Gift.OnBuyClicked();
        Money.OnBuyClicked();
    }

    [Fact]
    public void OneToTopRaisesEveryLevelOnlyWhenPaid()
    {
        ViewMain main = Menu();
        string before = Profile();
        main.OnOneToTopClicked();
        // While unpaid, both a cancel and a confirmed buy must leave the profile unchanged, and
        // the money box must close afterwards.
        Money.OnCancelClicked();
        main.OnOneToTopClicked();
        Money.OnBuyClicked();
        Assert.Equal(before, Profile());
        Assert.False(Money.gameObject.activeSelf);

        Billing.SetPaidForTests(true);
        main.OnOneToTopClicked();
        Money.OnBuyClicked();
        WeaponArchiveData rb = P.GetWeaponData(WeaponID.RB);
        // One paid purchase takes all three levels to 10, and the first attribute label shows the
        // new value.
        Assert.Equal(new[] { 10, 10, 10 }, new[] { rb.SpeedLevel, rb.DamageLevel, rb.RangeLevel });
        Assert.Equal("10", main.Attributes[0].Level.text);
        // Exactly one charge is counted, so the unpaid attempts above were not recorded.
        Assert.Equal(1, P[MsgMoney.ChargeType.BuyWeaponTopLevel]);
    }

    [Fact]
    public void LGodIsUnlockedThroughItsPaidGift()
    {
        ViewMain main = Menu();
        main.SetCurrentWeapon(WeaponID.LGod);
        Billing.SetPaidForTests(true);
        main.OnUnlockWeaponClicked();
        Money.OnBuyClicked();
        Assert.True(main.UpgradeEffect.gameObject.activeSelf);
        Assert.Equal("BtnBigYellow", main.GotoBattle.BtnWidget.normalSprite);
        // Reloads the archive before checking, so the unlock must survive the reload.
        P.LoadArchive();
        Assert.True(P.IsWeaponUnlock(WeaponID.LGod));
        Assert.Equal(1, P[MsgMoney.ChargeType.BuyGodWeaponGifts]);
    }

    [Fact]
    public void ShortOfCoinSellsTheCoinPackThenRetries()
    {
        ViewMain main = Menu();
        P.Coin = 0;
        string before = Profile();
        // With zero coins, the unpaid coin-pack purchase logs no events and leaves the profile
        // untouched.
        Assert.Equal("", Events(() =>
        {
            main.OnEnhanceClicked(WeaponValueType.Speed);
            Money.OnBuyClicked();
        }));
        Assert.Equal(before, Profile());

        Billing.SetPaidForTests(true);
        Assert.Equal("LevelUpToBuy4500Success BuyWeaponToBuy4500Success", Events(() =>
        {
            main.OnEnhanceClicked(WeaponValueType.Speed);
            Money.OnBuyClicked();
            // Coins are reset to zero so the unlock is also short and sells a second pack. The
            // final balance is therefore 0 + CoinPack - 1000, and the pack count is 2.
            P.Coin = 0;
            main.SetCurrentWeapon(WeaponID.CA);
            main.OnUnlockWeaponClicked();
            Money.OnBuyClicked();
        }));
        Assert.Equal(2, P.GetWeaponData(WeaponID.RB).SpeedLevel);
        Assert.True(P.IsWeaponUnlock(WeaponID.CA));
        Assert.Equal(MsgMoney.CoinPack - 1000, P.Coin);
        Assert.Equal(2, P[MsgMoney.ChargeType.BuyCoins]);
    }

    [Fact]
    public void GiftIconSellsLGodThenFinalGod()
    {
        ViewMain main = Menu();
        string before = Profile();
        // Closing the gift without paying logs only the click event.
        Assert.Equal("ClickGodGiftBtn", Events(() =>
        {
            main.OnClickWeaponGiftIcon();
            BuyGift();
            Gift.OnCloseClicked();
        }));
        Assert.Equal(before, Profile());

        Billing.SetPaidForTests(true);
        Assert.Equal("ClickGodGiftBtn BuyClickGodGiftSuccess", Events(() =>
        {
            main.OnClickWeaponGiftIcon();
            BuyGift();
        }));
        Assert.True(P.IsWeaponUnlock(WeaponID.LGod));
        Assert.Equal(WeaponID.LGod, main.GetCurrentSelectedWeapon());
        // Once LGod is owned, the same icon offers the FinalGod gift instead.
        Assert.Equal("ClickFinalGodGiftBtn BuyClickFinalGodGiftSuccess", Events(() =>
        {
            main.OnClickWeaponGiftIcon();
            BuyGift();
        }));
        Assert.True(P.IsWeaponUnlock(WeaponID.FinalGod));
        Assert.Equal(WeaponID.FinalGod, P.LastEquipedWeapon);
        // After FinalGod is bought, the gift icon is hidden and the gift view is closed.
        Assert.False(main.giftSprite.gameObject.activeInHierarchy);
        Assert.Equal(WeaponID.FinalGod, main.GetCurrentSelectedWeapon());
        Assert.Equal(1, P[MsgMoney.ChargeType.BuyFinalGodGift]);
        Assert.False(Gift.gameObject.activeSelf);
    }

    [Fact]
    public void VipIconSellsVipThenShowsIt()
    {
        ViewMain main = Menu();
        Billing.SetPaidForTests(true);
        Assert.Equal("ClickVIPBtn BuyClickVIPSuccess", Events(() =>
        {
            main.OnClickVIPIcon();
            BuyGift();
        }));
        Assert.True(P.IsVip());
        Assert.True(MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Success).gameObject.activeSelf);
        // Once VIP is owned, the icon logs nothing and shows the VIP gift without a buy button.
        Assert.Equal("", Events(main.OnClickVIPIcon));
        Assert.Equal("GiftVipShow", Gift.GiftSprite.spriteName);
        Assert.False(Gift.BuyButton.activeSelf);
    }

    [Fact]
    public void TrialEndedDialogLeadsToTheAutomaticGift()
    {
        // Both flags are set before the menu loads, because the menu reads them on entry.
        P.needShowTrailDialog = true;
        P.needShowGiftType = GiftType.SWeapon;
        Menu();
        Assert.True(ViewTrailerManager.Instance.gameObject.activeSelf);
        Assert.NotEmpty(ViewTrailerManager.Instance.Text.text);
        Assert.False(Gift.gameObject.activeSelf);
        ViewTrailerManager.Instance.OnCloseClicked();
        // The gift appears only after the trial dialog closes, and needShowGiftType is cleared at
        // that point.
        Assert.True(Gift.gameObject.activeSelf);
        Assert.Equal("GiftSWeapon", Gift.GiftSprite.spriteName);
        Assert.Equal(GiftType.None, P.needShowGiftType);

        Billing.SetPaidForTests(true);
        Assert.Equal("BuyAutoGodGiftSuccess", Events(BuyGift));
        P.LoadArchive();
        Assert.True(P.IsWeaponUnlock(WeaponID.LGod));
        Assert.Equal(WeaponID.LGod, P.LastEquipedWeapon);
    }
}
