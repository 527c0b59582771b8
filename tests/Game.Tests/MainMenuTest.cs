/*
 * Exercises the main menu scene: the weapon carousel and its 3D display, coin upgrades and
 * unlocks, button states, achievement claims, the leaderboard and the coin labels. Results are
 * checked through widgets, message boxes, audio and the save file. Main and Display fetch their
 * views through View on every access, so after a scene reload they return the new instances. Steps
 * that start a model swap or an animation are followed by Wait before results are read.
 */
using System.IO;
using AutoGenerator;
using UnityEngine;
using UVs.Enums;
using Xunit;

public class MainMenuTest : GameTest
{
    static ViewMain Main
    {
        get { return View<ViewMain>(ViewType.Main); }
    }

    static ViewWeaponDisplay Display
    {
        get { return View<ViewWeaponDisplay>(ViewType.WeaponDisplay); }
    }

    [Fact]
    public void MenuOpensOnTheEquippedWeapon()
    {
        // A fresh profile opens on RB with 150 coins.
        Load(SceneLoader.MainMenuScene);
        ViewMain main = Main;
        Assert.True(main.IsVisible());
        Assert.True(ViewTutorialRoot.Instance.TargetDictionary.ContainsKey(NodeCheckTarget.LevelUpButton));
        Assert.Equal("WeaponRB", Display.RotateTrans.GetChild(0).name);
        Assert.Equal("NameRB", main.WeaponName.spriteName);
        Assert.Equal("SpriteB", main.WeaponQuality.spriteName);
        Assert.Equal("50", main.Attributes[2].Cost.text);
        Assert.Equal("150", main.Coin.text);
        Assert.True(main.GotoBattle.BattleRoot.gameObject.activeSelf);
        Assert.True(main.weaponGiftBtn.gameObject.activeSelf);
        Assert.False(main.AchieveIndicateRoot.activeSelf);
        Assert.True(main.FreeBoxIndicator.gameObject.activeSelf);
    }

    [Fact]
    public void BrowsingSwapsModelsAndWaitsForTheSwap()
    {
        Load(SceneLoader.MainMenuScene);
        // Two quick clicks land on CA, and in mid-swap the old and new models both sit in the
        // CachedTransfrom holders.
        Main.OnRightClicked();
        Main.OnRightClicked();
        Assert.Equal("NameCA", Main.WeaponName.spriteName);
        Assert.Equal(2, Display.CachedTransfrom[0].childCount + Display.CachedTransfrom[1].childCount);
        // After 0.6 s CA is on the pivot and the outgoing holder is empty.
        Wait(0.6f);
        Assert.Equal("WeaponCA", Display.RotateTrans.GetChild(0).name);
        Assert.Equal(0, Display.CachedTransfrom[0].childCount);
        for (int i = 0; i < 4; ++i)
        {
            Main.OnRightClicked();
            Wait(0.6f);
        }
        Assert.Equal("NameLGod", Main.WeaponName.spriteName);
        // LGod, which is not yet unlocked, is drawn with the Black material.
        Assert.Same(Display.Black, Display.RotateTrans.GetChild(0).GetComponent<Renderer>().material);
    }

    [Fact]
    public void GetNextAndPrevWeaponWrapOverOneToSeven()
    {
        Load(SceneLoader.MainMenuScene);
        // Next from FinalGod wraps to RB and previous wraps back, so the carousel is circular.
        Main.SetCurrentWeapon(WeaponID.FinalGod);
        Main.GetNextWeapon();
        Assert.Equal(WeaponID.RB, Main.GetCurrentSelectedWeapon());
        Main.GetPrevWeapon();
        Assert.Equal(WeaponID.FinalGod, Main.GetCurrentSelectedWeapon());
    }

    [Fact]
    public void DragTurnsTheModelAndItSpinsWhenUntouched()
    {
        Load(SceneLoader.MainMenuScene);
        Transform pivot = Display.RotateTrans;
        float before = pivot.eulerAngles.y;
        // One horizontal drag frame of 100 pixels must turn the pivot by more than 10 degrees.
        // DeltaAngle makes a turn across 0, such as 355 to 10, read as 15 rather than -345.
        EngineHost.SetTouches(new Touch { position = new Vector2(640, 360), deltaPosition = new Vector2(100, 0), deltaTime = Program.FrameStep, phase = TouchPhase.Moved });
        Wait(0.01f);
        float dragged = pivot.eulerAngles.y;
        Assert.True(Mathf.Abs(Mathf.DeltaAngle(before, dragged)) > 10);
        // Calling it with no touches clears input, and after 0.5 s idle the Spin component turns
        // on.
        EngineHost.SetTouches();
        Wait(0.5f);
        Assert.True(pivot.GetComponent<Spin>().enabled);
    }

    [Fact]
    public void ExpandAndCollapseRewindTheAnimation()
    {
        Load(SceneLoader.MainMenuScene);
        ViewMain main = Main;
        main.Upgrade.OnBtnClicked();
        AnimationState state = main.ExpandAnimation["default"];
        Assert.True(main.Upgrade.OneToTopRoot.gameObject.activeSelf);
        Assert.False(main.Upgrade.ExpandRoot.gameObject.activeSelf);
        // Collapsing plays the default clip backwards from its end, and expanding again resets it
        // to play forward from the start.
        main.OnCollapseClicked();
        Assert.Equal((-1f, 1f), (state.speed, state.normalizedTime));
        Assert.True(main.Upgrade.ExpandRoot.gameObject.activeSelf);
        main.Upgrade.OnBtnClicked();
        Assert.Equal((1f, 0f), (state.speed, state.normalizedTime));
    }

    [Fact]
    public void UpgradePaysSavesAndAsksForCoinsWhenShort()
    {
        Load(SceneLoader.MainMenuScene);
        ViewMain main = Main;
        // SendMessage reaches the attribute's OnClick handler: level 2 costs 50, which leaves 100
        // coins, and the save stores that amount as a quoted string.
        main.Attributes[1].gameObject.SendMessage("OnClick");
        Assert.Equal("2", main.Attributes[1].Level.text);
        Assert.Equal("100", main.Coin.text);
        Assert.Contains("\"Coin\":\"100\"", File.ReadAllText(Path.Combine(Application.persistentDataPath, "UserDatas.json")));
        Assert.True(MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Success).gameObject.activeSelf);
        Assert.True(AudioManager.Instance.IsPlaying("equip_01"));
        // Of the two further enhances, one succeeds and reaches level 3, and the other finds too
        // few coins and opens the money box.
        main.OnEnhanceClicked(WeaponValueType.Damage);
        main.OnEnhanceClicked(WeaponValueType.Damage);
        Assert.Equal("3", main.Attributes[1].Level.text);
        Assert.True(MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money).gameObject.activeSelf);
    }

    [Fact]
    public void UnlockWithCoinsThenGoToBattle()
    {
        Load(SceneLoader.MainMenuScene);
        // Unlocking CA costs 1000 (6000 to 5000) and equips it; unlocking FinalGod costs 4500,
        // which leaves 500.
        Player.Instance.Coin = 6000;
        Main.SetCurrentWeapon(WeaponID.CA);
        Main.GotoBattle.OnBtnClicked();
        Assert.Equal(5000, Player.Instance.Coin);
        Assert.Equal(WeaponID.CA, Player.Instance.LastEquipedWeapon);
        Main.SetCurrentWeapon(WeaponID.FinalGod);
        Main.GotoBattle.OnBtnClicked();
        Assert.Equal(500, Player.Instance.Coin);
        Assert.True(Player.Instance.IsWeaponUnlock(WeaponID.FinalGod));
        // Once the weapon is unlocked, the same button opens level select and hides both the menu
        // and the display.
        Main.GotoBattle.OnBtnClicked();
        Assert.True(View<ViewLevelSelect>(ViewType.LevelSelect).IsVisible());
        Assert.False(Main.IsVisible() || Display.IsVisible());
    }

    [Fact]
    public void ButtonsActByTheirState()
    {
        Load(SceneLoader.MainMenuScene);
        ViewMain main = Main;
        main.SetCurrentWeapon(WeaponID.LGod);
        // LGod shows the god-laser and unlock roots, and not the cannon or battle ones.
        Assert.True(main.GotoBattle.GodLaserRoot.gameObject.activeSelf && main.GotoBattle.UnlockRoot.gameObject.activeSelf);
        Assert.False(main.GotoBattle.SCannonRoot.gameObject.activeSelf || main.GotoBattle.BattleRoot.gameObject.activeSelf);
        main.OnGotoBattleClicked();
        MsgYesNo yesNo = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.YesNo) as MsgYesNo;
        Assert.True(yesNo.gameObject.activeSelf && yesNo.Text.text.Length > 0);
        // The battle button offers the god weapon gift, and after two upgrade clicks the same
        // money box offers the top-level purchase.
        main.GotoBattle.OnBtnClicked();
        MsgMoney money = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money) as MsgMoney;
        Assert.Equal("BuyGodWeaponGifts", money.Text.text);
        main.Upgrade.OnBtnClicked();
        main.Upgrade.OnBtnClicked();
        Assert.Equal("BuyWeaponTopLevel", money.Text.text);
    }

    [Fact]
    public void AchievementClaimsPayTierByTierOnceTheViewStops()
    {
        // Nine stars are given before loading, so the menu opens with the achievement indicator
        // on.
        for (int level = 1; level <= 3; ++level)
            Player.Instance.SetLevelStars(level, 3);
        Load(SceneLoader.MainMenuScene);
        Assert.True(Main.AchieveIndicateRoot.activeSelf);
        Main.OnAchievementClicked();
        AchieveWidget row = View<ViewAchievement>(ViewType.Achievement).GridRoot.GetChildList()[0].GetComponent<AchieveWidget>();
        Assert.True(row.Unclam.gameObject.activeSelf);
        // This first click, made while the view is still moving, pays nothing. After 0.6 s, two
        // claims pay 300 in all (150 to 450), and the row moves on to the 15 tier.
        row.OnWidgetClicked();
        Assert.Equal(150, Player.Instance.Coin);
        Wait(0.6f);
        row.OnWidgetClicked();
        Assert.Equal("9/9", row.ProgressInfo.text);
        row.OnWidgetClicked();
        Assert.Equal(450, Player.Instance.Coin);
        Assert.True(row.Unachieve.gameObject.activeSelf);
        Assert.Equal("9/15", row.ProgressInfo.text);
        Assert.False(Main.AchieveIndicateRoot.activeSelf);
        // Marking five tiers as claimed makes FillData show the row as finished.
        Player.Instance.Achievements[0].ClamedTiers = 5;
        row.FillData(Player.Instance.Achievements[0]);
        Assert.True(row.Finished.gameObject.activeSelf && !row.Unachieve.gameObject.activeSelf);
    }

    [Fact]
    public void LeaderboardSlotsThePlayerByRank()
    {
        Load(SceneLoader.MainMenuScene);
        Main.OnRankListClicked();
        int self = Player.Instance.SelfRank.Rank;
        var rows = View<ViewRank>(ViewType.Rank).GridRoot.GetChildList();
        // Rows are numbered in order from 1, and only the row at the player's rank is highlighted
        // and named Me.
        for (int i = 0; i < rows.Count; ++i)
        {
            RankWidget row = rows[i].GetComponent<RankWidget>();
            Assert.Equal((i + 1).ToString(), row.Rank.text);
            Assert.Equal(i + 1 == self, row.SelfHighlight.activeSelf);
            Assert.Equal(i + 1 == self, row.Name.text == "Me");
        }
    }

    [Fact]
    public void LotteryAndRechargeOpenAndAreCounted()
    {
        Load(SceneLoader.MainMenuScene);
        // Output captures what the action writes, and each button logs its event name.
        string log = Output(() => Main.OnAddCoinClicked());
        Assert.Contains("ClickCoinAddBtn", log);
        Assert.True(View<ViewCoinRecharge>(ViewType.CoinRecharge).IsVisible());
        log = Output(() => Main.OnLotteryClicked());
        Assert.Contains("ClickLotteryBtn", log);
        Assert.True(View<ViewBuyTreasureBox>(ViewType.BuyTreasureBox).IsVisible());
        Assert.False(Main.IsVisible());
    }

    [Fact]
    public void CoinLabelsFollowCoinChanges()
    {
        Load(SceneLoader.MainMenuScene);
        // Setting Coin alone must update both the main label and the payment label.
        Player.Instance.Coin = 321;
        Assert.Equal("321", Main.Coin.text);
        Assert.Equal("321", View<ViewPayment>(ViewType.Payment).Coin.text);
    }

    [Fact]
    public void BackReloadsTheStartSceneAndDropsRecycledModels()
    {
        Load(SceneLoader.MainMenuScene);
        ViewMain old = Main;
        GameObject model = Display.RotateTrans.GetChild(0).gameObject;
        old.OnRightClicked();
        Wait(0.6f);
        // After a swap the old model is recycled and inactive; Back destroys it along with the old
        // view, so both convert to false.
        Assert.False(model.activeSelf);
        old.OnBackClicked();
        Assert.False(model || old);
        Wait(0.1f);
        // The reloaded start scene shows a new main view with the starting 150 coins.
        Assert.True(Main.IsVisible());
        Assert.Equal("150", View<ViewPayment>(ViewType.Payment).Coin.text);
    }
}
