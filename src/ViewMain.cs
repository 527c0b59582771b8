/*
 * Drives the main-menu weapon screen. One selected weapon is held in CachedData and mirrored in
 * the static CurrentWeapon id. Every action that changes it (arrows, unlock, level-up, gift
 * purchase) ends in RefreshData, often after passing the same data to the WeaponDisplay view. Show
 * must run before any button handler, because the handlers read CachedData without a null check.
 * After Show, loadHandler, loadHandler1 and the gift dialogs decide which pop-up appears before
 * Player.enterMainMenu runs, while State and ExpandAnimation track the upgrade panel and
 * AnimationFinished gates weapon swaps.
 */
using System;
using AutoGenerator;
using UnityEngine;
using UVs.Enums;

public class ViewMain : ViewBase
{
    /// <summary>
    /// Whether the upgrade panel played by ExpandAnimation is open; RefreshData and OnExpandClicked
    /// forward it to Upgrade.FillData as a bool.
    /// </summary>
    public enum ExpandState
    {
        Expanded,
        Collapsed
    }

    #region inspector

    public GameObject AchieveIndicateRoot;
    public UISprite FreeBoxIndicator;
    public UISprite WeaponQuality;
    public UISprite WeaponName;
    public UILabel Coin;
    public WeaponAttribute[] Attributes;
    public BtnWeaponUpgrade Upgrade;
    public Animation ExpandAnimation;
    public BtnGotoBattle GotoBattle;
    public Transform FinalGodWeaponRoot;
    public Transform WeaponNameRoot;

    //new tutorial
    public GameObject[] TutorialBlackSprite;
    public GameObject ShowLevelUpButton;
    public GameObject ShowLevelUAnimationGameObject;
    public UIWidget[] ShowLevelUWidgets;
    public GameObject LevelUpButton;
    public GameObject LevelUpAnimationGameObject;
    public UIWidget[] LevelUpWidgets;
    public GameObject[] TutorialHideGameObjects;

    public UIButton weaponGiftBtn;
    public UISprite giftSprite;
    public UISprite giftLable;

    /// <summary>
    /// Gift type last offered; buyWeaponGiftFinish switches on it, so it must be set before any
    /// gift dialog whose purchase callback is buyWeaponGiftFinish.
    /// </summary>
    GiftType buyWeaponGiftType = GiftType.None;

    /// <summary>
    /// When true, the next successful OnEnhanceClicked records FirstClickLevelUpBtn once and clears
    /// it; OnCollapseClicked also clears it.
    /// </summary>
    [HideInInspector]
    public bool tutorialOpenLevelUp = false;
    /// <summary>
    /// True when loadHandler1 opened the gift dialog by itself and false when the player opened it,
    /// which decides the auto or click statistic on purchase.
    /// </summary>
    [HideInInspector]
    public bool autoShowGift = false;
    #endregion

    protected static WeaponID CurrentWeapon = default(WeaponID); //keep static to prevent reset each time when open this view

    /// <summary>
    /// Archive data of the selected weapon; it is null until Show or SetCurrentWeapon assigns it,
    /// which is why GetCurrentSelectedWeapon checks it.
    /// </summary>
    protected WeaponArchiveData CachedData;

    protected ExpandState State;

    #region implements

    public override ViewType TypeDefine
    {
        get { return ViewType.Main; }
    }

    /// <summary>
    /// Registers both tutorial highlight targets, overwriting any existing entry under the same
    /// key, so that a repeated OnStart does not throw on a duplicate Add and the dictionary points
    /// at this instance's objects.
    /// </summary>
    protected override void OnStart()
    {
        TutorialTarget target = new TutorialTarget(TutorialBlackSprite, ShowLevelUpButton,
        ShowLevelUAnimationGameObject, ShowLevelUWidgets, TutorialHideGameObjects);
        if (ViewTutorialRoot.Instance.TargetDictionary.ContainsKey(NodeCheckTarget.ShowLevelUpButton))
            ViewTutorialRoot.Instance.TargetDictionary[NodeCheckTarget.ShowLevelUpButton] = target;
        else
            ViewTutorialRoot.Instance.TargetDictionary.Add(NodeCheckTarget.ShowLevelUpButton, target);

        target = new TutorialTarget(TutorialBlackSprite, LevelUpButton,
        LevelUpAnimationGameObject, LevelUpWidgets, TutorialHideGameObjects);
        if (ViewTutorialRoot.Instance.TargetDictionary.ContainsKey(NodeCheckTarget.LevelUpButton))
            ViewTutorialRoot.Instance.TargetDictionary[NodeCheckTarget.LevelUpButton] = target;
        else
            ViewTutorialRoot.Instance.TargetDictionary.Add(NodeCheckTarget.LevelUpButton, target);
    }
    #endregion

    #region functions
    public Transform UpgradeEffect;
    //when upgrade, reset effect
    public void PlayUpgradeEffect()
    {
        // Turning the object off and back on makes the effect start again even while it is still
        // playing from the previous upgrade.
        UpgradeEffect.gameObject.SetActive(false);
        UpgradeEffect.gameObject.SetActive(true);
        AudioManager.Instance.PlayClip("equip_01", AudioManager.AudioType.sfx);
    }

    /// <summary>
    /// Used after purchases and unlocks: plays the effect, pushes CachedData to the 3D weapon
    /// display, then redraws this view.
    /// </summary>
    public void PlayUpgradeEffectAndRefresh()
    {
        PlayUpgradeEffect();
        ViewWeaponDisplay weaponDisplay = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
        weaponDisplay.Show(CachedData);
        RefreshData();
    }

    /// <summary>
    /// Before Show has set CachedData, this falls back to the player's last equipped weapon.
    /// </summary>
    public WeaponID GetCurrentSelectedWeapon()
    {
        if (CachedData != null)
        {
            return CachedData.ID;
        }
        return Player.Instance.LastEquipedWeapon;
    }
    public void RefreshData()
    {
        // A locked FinalGod shows FinalGodWeaponRoot in place of the name panel; the two
        // conditions are exact opposites, so exactly one of the two roots is active.
        FinalGodWeaponRoot.gameObject.SetActive(CachedData.ID == WeaponID.FinalGod && !CachedData.Unlocked);
        WeaponNameRoot.gameObject.SetActive(CachedData.ID != WeaponID.FinalGod || CachedData.Unlocked);
        // For FinalGod, the upgrade, expand and battle controls are hidden unless
        // IsFirst10LevelUnlock or IsOwnExceptBWeapon returns true, and in that case the name,
        // quality and attribute widgets are not refilled either.
        if (CachedData.ID == WeaponID.FinalGod && !Player.Instance.IsFirst10LevelUnlock() && !Player.Instance.IsOwnExceptBWeapon())
        {
            Upgrade.gameObject.SetActive(false);
            ExpandAnimation.gameObject.SetActive(false);
            GotoBattle.gameObject.SetActive(false);
        }
        else
        {
            Upgrade.gameObject.SetActive(true);
            ExpandAnimation.gameObject.SetActive(true);
            GotoBattle.gameObject.SetActive(true);

            WeaponName.spriteName = CachedData.PrototypeData.Name;
            WeaponQuality.spriteName = GetWeaponQualitySpriteName(CachedData.Quality);

            for (int i = 0;i < Attributes.Length;++i)
            {
                Attributes[i].FillData(CachedData);
            }
            Upgrade.FillData(CachedData, State == ExpandState.Expanded);

            GotoBattle.FillData(CachedData);
        }

        // Achievement, coin and gift indicators refresh on both branches, including the hidden
        // FinalGod layout.
        RefreshAchieveCount();
        RefreshCoin();
        refreshWeaponGift();
    }

    /// <summary>
    /// God and Final share SpriteGod, and any quality without a case throws
    /// ArgumentOutOfRangeException, so a new quality value needs a case here.
    /// </summary>
    public static string GetWeaponQualitySpriteName(WeaponQuality quality)
    {
        switch (quality)
        {
            case AutoGenerator.WeaponQuality.B:
                return "SpriteB";
            case AutoGenerator.WeaponQuality.A:
                return "SpriteA";
            case AutoGenerator.WeaponQuality.S:
                return "SpriteS";
            case AutoGenerator.WeaponQuality.God:
            case AutoGenerator.WeaponQuality.Final:
                return "SpriteGod";
            default:
                throw new ArgumentOutOfRangeException("quality");
        }
    }

    public void OnExpandClicked()
    {
        // Every clip is rewound to its first frame at normal speed, so the panel plays forward
        // even after a reversed collapse. When the panel is already expanded, nothing plays and
        // only Upgrade is refilled.
        if (State == ExpandState.Collapsed)
        {
            foreach (AnimationState item in ExpandAnimation)
            {
                item.speed = 1;
                item.normalizedTime = 0.0f;
            }

            ExpandAnimation.Play();
            AudioManager.Instance.PlayClip("ok_01", AudioManager.AudioType.sfx);
        }
        State = ExpandState.Expanded;
        Upgrade.FillData(CachedData, State == ExpandState.Expanded);
    }

    public void Show()
    {
        ShowView();
        State = ExpandState.Collapsed;
        // Snaps ExpandAnimation to a fixed local position to match the Collapsed state set above,
        // without playing the reverse clip.
        ExpandAnimation.transform.localPosition = new Vector3(0.0f, -56.0f, 0.0f);
        // default(WeaponID) casts to 0, so the first Show takes the equipped weapon. Because
        // CurrentWeapon is static, later Shows reopen the weapon that was last browsed.
        if ((int)CurrentWeapon <= 0)
        {
            //first time show
            CachedData = Player.Instance.GetEquipedWeapon();
            CurrentWeapon = CachedData.ID;
        }
        else
        {
            CachedData = Player.Instance.GetWeaponData(CurrentWeapon);
        }
        ViewWeaponDisplay weaponDisplay = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
        weaponDisplay.Show(CachedData);
        State = ExpandState.Collapsed;
        RefreshData();

        UpgradeEffect.gameObject.SetActive(false);

        // Runs the pop-up chain only once the view, display and widgets are ready.
        loadHandler();
    }

    private void loadHandler()
    {
        // Right after a trial ends, the flag is cleared and a fixed trailer message is shown, with
        // loadHandler1 passed along so the chain continues from there. Otherwise the chain goes
        // straight to loadHandler1.
        if (Player.Instance.needShowTrailDialog)
        {
            Player.Instance.needShowTrailDialog = false;
            string str = "体验结束了哦~现在购买尊享礼包，就可以永远拥有这把神级激光武器啦！";

            ViewTrailerManager.Instance.showTrailerForChapter(str, false, true, true, loadHandler1, true);
        }
        else
        {
            loadHandler1();
        }
    }

    /// <summary>
    /// Copies the pending type into buyWeaponGiftType before clearing it on Player, so
    /// buyTrailGiftFinish can still see which gift was bought; loadHandler1 is passed as the second
    /// callback.
    /// </summary>
    void showGift()
    {
        Player.Instance.showWeaponGiftCount = 3;
        buyWeaponGiftType = Player.Instance.needShowGiftType;
        ViewGift.Instance.show(Player.Instance.needShowGiftType, buyTrailGiftFinish, loadHandler1);
        Player.Instance.needShowGiftType = GiftType.None;
    }
    /// <summary>
    /// Records the trial-gift statistic, equips the bought weapon through buyWeaponGiftFinish, then
    /// resumes the pop-up chain.
    /// </summary>
    void buyTrailGiftFinish()
    {

        Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyTrailsGiftSuccess);
        buyWeaponGiftFinish();
        loadHandler1();
    }
    void loadHandler1()
    {
        // Gifts are offered only when checkTutorial returns false. For example, with SWeapon
        // pending, the gift opens with buyWeaponGiftFinish as callback; GodWeapon opens without a
        // callback; any other type opens nothing but is still cleared. enterMainMenu runs in every
        // case.
        bool isdo = NewbieTutorialManager.Instance.checkTutorial(NodeTriggerCondition.ToMainMenu);
        if (!isdo && Player.Instance.needShowGiftType != GiftType.None)
        {
            Player.Instance.showWeaponGiftCount = 3;
            buyWeaponGiftType = Player.Instance.needShowGiftType;
            switch (buyWeaponGiftType)
            {
                case GiftType.SWeapon:
                    autoShowGift = true;
                    ViewGift.Instance.show(buyWeaponGiftType, buyWeaponGiftFinish);
                    break;
                case GiftType.GodWeapon:
                    autoShowGift = true;
                    ViewGift.Instance.show(buyWeaponGiftType);
                    break;
            }
            Player.Instance.needShowGiftType = GiftType.None;
        }
        Player.Instance.enterMainMenu();
    }
    void refreshWeaponGift()
    {
        GiftType type = Player.Instance.needShowWeaponGift();
        // With no weapon gift due, the button is hidden. SWeapon uses the BtnBag art and every
        // other type the BtnBag2 and WordBagGod art, with the button and icon sprite names kept
        // equal.
        if (type == GiftType.None)
        {
            weaponGiftBtn.gameObject.SetActive(false);
        }
        else
        {
            if (type == GiftType.SWeapon)
            {
                weaponGiftBtn.normalSprite = "BtnBag";
                giftSprite.spriteName = "BtnBag";
                giftLable.spriteName = "WordBag";
            }
            else
            {
                weaponGiftBtn.normalSprite = "BtnBag2";
                giftSprite.spriteName = "BtnBag2";
                giftLable.spriteName = "WordBagGod";
            }

            weaponGiftBtn.gameObject.SetActive(true);
        }
    }

    #region btn click
    public void OnLeftClicked()
    {
        // Ignores clicks while a swap animation runs; only WeaponExchangeFinish sets the flag back
        // to true.
        if (!AnimationFinished)
        {
            return;
        }


        AudioManager.Instance.PlayClip("equip_02", AudioManager.AudioType.sfx);
        GetPrevWeapon();
        AnimationFinished = false;
        ViewWeaponDisplay weaponDisplay = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
        // CachedData was already switched by GetPrevWeapon, so the display receives the new
        // weapon's model. The first argument is false here and true in OnRightClicked.
        weaponDisplay.ExchangeWeapon(false, CachedData.PrototypeData.Model, CachedData);
        // Collapses the panel before RefreshData, so the new weapon is drawn in the Collapsed
        // state.
        OnCollapseClicked();
        RefreshData();
    }

    public void OnRightClicked()
    {
        if (!AnimationFinished)
        {
            return;
        }
        GetNextWeapon();
        AnimationFinished = false;
        AudioManager.Instance.PlayClip("equip_02", AudioManager.AudioType.sfx);
        ViewWeaponDisplay weaponDisplay = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
        weaponDisplay.ExchangeWeapon(true, CachedData.PrototypeData.Model, CachedData);
        OnCollapseClicked();
        RefreshData();
    }

    public void GetPrevWeapon()
    {
        // Steps back one id and wraps to FinalGod at 0 or below; for example, from id 1 the value
        // 0 becomes FinalGod. CurrentWeapon is updated too, so a later Show reopens this weapon.
        WeaponID id = CachedData.ID;
        --id;
        if ((int)id <= 0)
        {
            id = WeaponID.FinalGod;
        }
        CachedData = Player.Instance.GetWeaponData(id);
        CurrentWeapon = id;
    }

    /// <summary>
    /// Steps forward through weapon IDs, wrapping from FinalGod to RB.
    /// </summary>
    public void GetNextWeapon()
    {
        WeaponID id = CachedData.ID;
        ++id;
        if (id > WeaponID.FinalGod)
        {
            id = WeaponID.RB;
        }
        CachedData = Player.Instance.GetWeaponData(id);
        CurrentWeapon = id;
    }

    public void WeaponExchangeFinish()
    {
        // Re-enables the arrow and battle clicks and resets the panel to the same position Show
        // uses.
        AnimationFinished = true;

        ExpandAnimation.transform.localPosition = new Vector3(0.0f, -56.0f, 0.0f);
    }

    public void OnOneToTopClicked()
    {
        MsgMoney msg = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money) as MsgMoney;
        // OnWeaponTopLevelFinished is the callback that applies the purchase once the money box
        // succeeds.
        msg.Show(MsgMoney.ChargeType.BuyWeaponTopLevel, OnWeaponTopLevelFinished, null, true, false, true);
    }

    public void OnGotoBattleClicked()
    {
        if (!AnimationFinished)
        {
            return;
        }

        // Only unlocked weapons enter battle: this view and the weapon display close and level
        // select opens. Locked weapons get a fixed message box.
        if (CachedData.Unlocked)
        {
            CloseView();
            ViewLevelSelect selectView = UIMainMenuManager.Instance.GetView(ViewType.LevelSelect) as ViewLevelSelect;
            selectView.Show(true, -1);
        }
        else
        {
            //not unlocked ,show message box
            MsgYesNo msg = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.YesNo) as MsgYesNo;
			msg.Show ("武器尚未解锁，解锁之后方可使用");

        }
    }

    public override void CloseView()
    {
        // Also closes the weapon display, so every path that closes this view hides the 3D model
        // too.
        base.CloseView();
        ViewWeaponDisplay weaponDisplay = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
        weaponDisplay.CloseView();
    }

    public void OnCollapseClicked()
    {
        if (State == ExpandState.Expanded)
        {
            // Reversed speed starting from the last frame plays the expand clip backwards; nothing
            // plays when already collapsed.
            foreach (AnimationState item in ExpandAnimation)
            {
                item.speed = -1;
                item.normalizedTime = 1.0f;
            }

            ExpandAnimation.Play();
            Upgrade.FillData(CachedData, false);
        }
        State = ExpandState.Collapsed;

        //for new tutorial
        tutorialOpenLevelUp = false;
    }

    public void OnUnlockWeaponClicked()
    {
        // LGod is bought only through the money box, with PlayUpgradeEffectAndRefresh as callback.
        // Other weapons cost GetUnlockPrice coins. With enough coins, FinalGod calls
        // BuyBiggerGodWeaponGift(false) and deducts nothing here, while any other weapon is paid
        // for, unlocked, set as last equipped and saved before the effect plays.
        if (CachedData.ID == WeaponID.LGod)
        {
            MsgMoney msg = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money) as MsgMoney;
            msg.Show(MsgMoney.ChargeType.BuyGodWeaponGifts, PlayUpgradeEffectAndRefresh, null, true);
            return;
        }

        //normal unlock
        int cost = CachedData.GetUnlockPrice();
        if (Player.Instance.Coin >= cost)
        {
            if (CachedData.ID == WeaponID.FinalGod)
            {  //if unlock final weapon, show dialog.
                Player.Instance.BuyBiggerGodWeaponGift(false);
            }
            else
            {
                Player.Instance.Coin -= cost;
                CachedData.UnlockWeapon();

                Player.Instance.LastEquipedWeapon = CachedData.ID;

                Player.Instance.SaveArchive();

                PlayUpgradeEffectAndRefresh();
            }


        }
        else
        {
            // After coins are bought, OnBuyCoin2UnlockWeaponSuccess records a statistic and calls
            // this method again, so the price check repeats with the new balance.
            MessageBoxManager.ShortOfCoin(OnBuyCoin2UnlockWeaponSuccess);
        }
    }

    private void OnBuyCoin2UnlockWeaponSuccess()
    {
        Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyWeaponToBuy4500Success);
        OnUnlockWeaponClicked();
    }

    public void OnEnhanceClicked(WeaponValueType valueType)
    {
        // Cost is read at the weapon's current level, before LevelUp raises it. When coins are
        // short, the callback retries with the same valueType after a purchase, repeating the
        // check.
        int cost = CachedData.GetCurrentLevelUpCost(valueType);
        if (Player.Instance.Coin < cost)
        {
            MessageBoxManager.ShortOfCoin(() =>
            {
                Statistical.Instance.statisticalByID(Statistical.StatisticalID.LevelUpToBuy4500Success);
            OnEnhanceClicked(valueType);
            }, null, true);
            return;
        }

        // The success box and sound come first; coins are then deducted, the level raised and the
        // archive saved before RefreshData redraws the view.
        MsgSuccess msg=MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Success)as MsgSuccess;
        msg.Show(string.Empty);
        //Play sound.
        AudioManager.Instance.PlayClip("equip_01", AudioManager.AudioType.sfx);
        //Refresh data.
        Player.Instance.Coin -= cost;

        CachedData.LevelUp(valueType);

        Player.Instance.SaveArchive();
        RefreshData();

        if (tutorialOpenLevelUp)//for new tutorial
        {
            Statistical.Instance.statisticalByID(Statistical.StatisticalID.FirstClickLevelUpBtn);
            tutorialOpenLevelUp = false;
        }
    }

    public void OnAddCoinClicked()
    {
        ViewCoinRecharge view = UIMainMenuManager.Instance.GetView(ViewType.CoinRecharge) as ViewCoinRecharge;
        view.Show();
        Statistical.Instance.statisticalByID(Statistical.StatisticalID.ClickCoinAddBtn);
    }

    public void OnWeaponTopLevelFinished()
    {
        AudioManager.Instance.PlayClip("equip_01", AudioManager.AudioType.sfx);
        // Raises every value to the top level, redraws, then saves the archive.
        CachedData.LevelUpAllToTop();
        RefreshData();
        Player.Instance.SaveArchive();
    }

    public void OnBackClicked()
    {
        //to menu
        Application.LoadLevel(0);
        // Clears cached models and effects after requesting scene index 0.
        ResourceRecycler.Instance.ClearAllModelAndEff();
    }

    public void RefreshCoin()
    {
        Coin.text = Player.Instance.Coin.ToString();
    }

    public void OnAchievementClicked()
    {
        ViewAchievement view = UIMainMenuManager.Instance.GetView(ViewType.Achievement)as ViewAchievement;
        view.Show();
        Statistical.Instance.statisticalByID(Statistical.StatisticalID.ClickAchieveBtn);
    }

    public void OnLotteryClicked()
    {
        ViewBuyTreasureBox view = UIMainMenuManager.Instance.GetView(ViewType.BuyTreasureBox)as ViewBuyTreasureBox;
        view.Show ();
        Statistical.Instance.statisticalByID(Statistical.StatisticalID.ClickLotteryBtn);
        // Closes this view after opening the treasure box view; through the CloseView override,
        // the weapon display closes as well.
        CloseView();
    }

    public void OnRankListClicked()
    {
        ViewRank view = UIMainMenuManager.Instance.GetView(ViewType.Rank)as ViewRank;
        view.Show();
    }
    public void OnClickWeaponGiftIcon()
    {
        // Offers whichever weapon gift is currently due as a player-opened one; only SWeapon gets
        // buyWeaponGiftFinish as purchase callback.
        buyWeaponGiftType = Player.Instance.needShowWeaponGift();
        switch (buyWeaponGiftType)
        {
            case GiftType.SWeapon:
                Statistical.Instance.statisticalByID(Statistical.StatisticalID.ClickGodGiftBtn);
                autoShowGift = false;
                ViewGift.Instance.show(buyWeaponGiftType, buyWeaponGiftFinish);
                break;
            case GiftType.GodWeapon:
                Statistical.Instance.statisticalByID(Statistical.StatisticalID.ClickFinalGodGiftBtn);
                autoShowGift = false;
                ViewGift.Instance.show(buyWeaponGiftType);
                break;
        }
    }
    public void buyWeaponGiftFinish()
    {
        // Equips LGod for SWeapon or FinalGod for GodWeapon, selects it with the upgrade effect,
        // and records the auto or click statistic according to autoShowGift; any other type does
        // nothing.
        switch (buyWeaponGiftType)
        {
            case GiftType.SWeapon:
                Player.Instance.LastEquipedWeapon = WeaponID.LGod;
                SetCurrentWeapon(WeaponID.LGod, true);
                if (autoShowGift)
                {
                    Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyAutoGodGiftSuccess);
                }
                else
                {
                    Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyClickGodGiftSuccess);
                }
                break;
            case GiftType.GodWeapon:
                Player.Instance.LastEquipedWeapon = WeaponID.FinalGod;
                SetCurrentWeapon(WeaponID.FinalGod, true);
                if (autoShowGift)
                {
                    Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyAutoFinalGodGiftSuccess);
                }
                else
                {
                    Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyClickFinalGodGiftSuccess);
                }
                break;
        }
    }

    public void OnClickVIPIcon()
    {
        // VIP players see the VIP info gift; everyone else sees the condition gift, with
        // buyVIPFinish as purchase callback.
        if (Player.Instance.IsVip())
        {
            ViewGift.Instance.show(GiftType.VipShow);
        }
        else
        {
            Statistical.Instance.statisticalByID(Statistical.StatisticalID.ClickVIPBtn);
            autoShowGift = false;
            ViewGift.Instance.show(GiftType.VipCondition, buyVIPFinish, null, true);
        }
    }
    public void buyVIPFinish()
    {
        MsgSuccess msg = MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Success) as MsgSuccess;
        msg.Show(string.Empty);
        AudioManager.Instance.PlayClip("equip_01", AudioManager.AudioType.sfx);
        if (autoShowGift)
        {
            Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyAutoVIPSuccess);
        }
        else
        {
            Statistical.Instance.statisticalByID(Statistical.StatisticalID.BuyClickVIPSuccess);
        }
    }

    #endregion

    public void RefreshAchieveCount()
    {
        // The achievement marker shows when any unclaimed achievement exists. The free-box marker
        // needs TimeSpanSeconds between now and LastPrimeFreeTimestamp of at least 600 and
        // PrimeFreeTimesleft above 0, so 599 with times left still hides it. CheckFreeLeftInfo
        // runs before either field is read.
        int count = Player.Instance.GetUnclamAchieveCount();
        if (count > 0)
        {
            AchieveIndicateRoot.SetActive(true);
        }
        else
        {
            AchieveIndicateRoot.SetActive(false);
        }

        //whether free box
        TreasureBoxData data = Player.Instance.TreasureBoxArchive;
        data.CheckFreeLeftInfo();

        if (GameTimer.TimeSpanSeconds(GameTimer.SystemNowTimeStamp, data.LastPrimeFreeTimestamp) >= 600
            && data.PrimeFreeTimesleft > 0)
        {
            FreeBoxIndicator.gameObject.SetActive(true);
        }
        else
        {
            FreeBoxIndicator.gameObject.SetActive(false);
        }
    }

    public void SetCurrentWeapon(WeaponID id, bool playEff = false)
    {
        // With playEff, the selection goes through PlayUpgradeEffectAndRefresh; otherwise the same
        // display update and RefreshData run without the effect.
        CurrentWeapon = id;

        CachedData = Player.Instance.GetWeaponData(id);

        if (playEff)
        {
            PlayUpgradeEffectAndRefresh();
        }
        else
        {
            ViewWeaponDisplay weaponDisplay = UIMainMenuManager.Instance.GetView(ViewType.WeaponDisplay) as ViewWeaponDisplay;
            weaponDisplay.Show(CachedData);
            RefreshData();
        }
    }

    #endregion
}
