/*
 * Checks the Player profile without loading a scene: first-run defaults, save version and device
 * binding, level stars, weapons, achievements, payments, tutorial progress, gift offers and the
 * leaderboard. Restart clears the singleton so that the next Player.Instance is rebuilt from what
 * UserPrefs holds. This is how the tests see whether data survives or is wiped, and
 * SaveReadsBackAfterRestart also calls LoadArchive itself.
 */
using System.Reflection;
using AutoGenerator;
using DatabaseExporter;
using UnityEngine;
using Xunit;
using ChargeType = MsgMoney.ChargeType;

public class PlayerTest : GameTest
{
    private static Player Restart()
    {
        // Needs Player's private static field to be named _inst; if it is renamed, GetField
        // returns null and SetValue throws.
        typeof(Player).GetField("_inst", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        return Player.Instance;
    }

    [Fact]
    public void FirstRunSavesDefaultsUnderDeviceId()
    {
        Player p = Player.Instance;
        // A first run starts with 150 coins, 2 auto-aim, 3 AoE and only RB unlocked, and it saves
        // version 3 with this device's id.
        Assert.Equal(new[] { 150, 2, 3 }, new int[] { p.Coin, p.AutoAim, p.Aoe });
        Assert.Equal(new[] { WeaponID.RB }, p.WeaponList.FindAll(w => w.Unlocked).ConvertAll(w => w.ID));
        UserPrefs.LoadUserDatas();
        Assert.Equal(3, UserPrefs.GetInt("Version", 0));
        Assert.Equal(SystemInfo.deviceUniqueIdentifier, UserPrefs.GetString("DeviceId", null));
    }

    [Theory]
    [InlineData(2, null)]
    [InlineData(3, "another-device")]
    public void OldVersionOrOtherDeviceWipesSave(int version, string device)
    {
        Player p = Player.Instance;
        p.SetLevelStars(1, 3);
        p.Coin = 999;
        p.LastEquipedWeapon = WeaponID.CA;
        // After Restart, every changed value must be back at its default.
        p.SaveArchive();
        UserPrefs.SetInt("Version", version);
        if (device != null)
            UserPrefs.SetString("DeviceId", device);
        UserPrefs.SaveUserDatas();
        p = Restart();
        Assert.Equal(150, p.Coin);
        Assert.Equal(0, p.GetLevelStars(1));
        Assert.Equal(WeaponID.RB, p.LastEquipedWeapon);
    }

    [Fact]
    public void LevelStarsOpenLevelsAndFeedAchievementAndRank()
    {
        Player p = Player.Instance;
        Assert.Equal(new[] { false, false, true }, new[] { p.IsLevelLocked(0), p.IsLevelLocked(1), p.IsLevelLocked(2) });
        // Two stars on a new level return true, and a lower 1 afterwards returns false.
        Assert.True(p.SetLevelStars(1, 2));
        Assert.False(p.SetLevelStars(1, 1));
        p.SetLevelStars(1, 3);
        p.SetLevelStars(2, 2);
        Assert.Equal(3, p.GetLevelStars(1));
        // 3 + 2 = 5 stars open level 3 and feed both the achievement count and the rank.
        Assert.False(p.IsLevelLocked(3));
        Assert.Equal(3, p.GetMaxLevelUnlock());
        Assert.Equal(5, p[AchieveType.LevelStars].AchieveCount);
        Assert.Equal(5, p.SelfRank.Stars);
    }

    [Fact]
    public void WeaponsEquipUnlockAndGifts()
    {
        Player p = Player.Instance;
        Assert.Equal(WeaponID.RB, p.GetEquipedWeapon().ID);
        p.SetTrialWeapons(true);
        Assert.Same(Player.TrialWeapon, p.GetEquipedWeapon());
        Assert.False(p.IsOwnExceptBWeapon());
        p.BuyGodLaserWeaponGift();
        Assert.True(p.IsOwnExceptBWeapon());
        // Coins end at 150 - 4500, while auto-aim and AoE go from 2 and 3 to 3 and 5.
        p.BuyBiggerGodWeaponGift();
        Assert.True(p.IsWeaponUnlock(WeaponID.LGod) && p.IsWeaponUnlock(WeaponID.FinalGod));
        Assert.Equal(new[] { 150 - 4500, 3, 5 }, new int[] { p.Coin, p.AutoAim, p.Aoe });
        Assert.Equal(WeaponID.FinalGod, p.LastEquipedWeapon);
    }

    [Fact]
    public void AchievementSummaryCountsAndChecks()
    {
        Player p = Player.Instance;
        for (int level = 1; level <= 3; ++level)
            p.SetLevelStars(level, 3);
        // Nine stars leave two tiers to claim, and the unchecked flag, once cleared, stays cleared
        // across Restart.
        Assert.Equal(2, p.GetUnclamAchieveCount());
        Assert.True(p.IsAchievementUncheck);
        p.SetAllAchievementChecked();
        Assert.False(p.IsAchievementUncheck);
        Assert.False(Restart().IsAchievementUncheck);
    }

    [Fact]
    public void PaymentHistoryMakesVip()
    {
        Player p = Player.Instance;
        // Raising BuyVip from -1 to 0 makes the player VIP, and a VIP then gets no VIP offer.
        p[ChargeType.BuyVip] = -1;
        p[ChargeType.BuyCoins] = 1;
        Assert.False(p.IsVip());
        p[ChargeType.BuyVip]++;
        Assert.True(p.IsVip());
        Assert.False(p.needAutoShowVIP());
    }

    [Fact]
    public void TutorialProgressKeepsHighestNode()
    {
        Player p = Player.Instance;
        // A new profile creates two tutorial records, and node (0, 5) already counts as finished.
        Assert.Equal(2, p.InitTutorialDatas().Count);
        Assert.False(p.tutorialNodeIsFinish(1, 1));
        Assert.True(p.tutorialNodeIsFinish(0, 5));
        p.updateTutorialData(1, 2);
        // A lower node leaves the higher progress in place.
        p.updateTutorialData(1, 1);
        Assert.True(p.tutorialNodeIsFinish(1, 2));
        Assert.Empty(Restart().InitTutorialDatas());
    }

    [Fact]
    public void MainMenuGiftWaitsForLevel3AndCooldown()
    {
        Player p = Player.Instance;
        // true forces the SWeapon gift; false offers nothing until level 3 opens.
        p.checkNeedShowGiftAtMainMenu(true);
        Assert.Equal(GiftType.SWeapon, p.needShowGiftType);
        Assert.False(p.isShowSelectLevel);
        p.checkNeedShowGiftAtMainMenu(false);
        Assert.Equal(GiftType.None, p.needShowGiftType);
        p.SetLevelStars(1, 1);
        p.SetLevelStars(2, 1);
        p.checkNeedShowGiftAtMainMenu(false);
        Assert.Equal(GiftType.SWeapon, p.needShowGiftType);
        // An immediate recheck offers nothing, but after Step(601f) and the god laser purchase the
        // god weapon gift appears.
        p.checkNeedShowGiftAtMainMenu(false);
        Assert.Equal(GiftType.None, p.needShowGiftType);
        EngineHost.Step(601f);
        p.BuyGodLaserWeaponGift();
        p.checkNeedShowGiftAtMainMenu(false);
        Assert.Equal(GiftType.GodWeapon, p.needShowGiftType);
        // Two menu entries give a count of 1, and a third makes it 3.
        p.enterMainMenu();
        p.enterMainMenu();
        Assert.Equal(1, p.showWeaponGiftCount);
        p.enterMainMenu();
        Assert.Equal(3, p.showWeaponGiftCount);
    }

    [Fact]
    public void WeaponGiftAndVipOffers()
    {
        Player p = Player.Instance;
        // The offer moves from SWeapon to the god weapon, and to none once FinalGod is unlocked.
        Assert.Equal(GiftType.SWeapon, p.needShowWeaponGift());
        p.BuyGodLaserWeaponGift();
        Assert.Equal(GiftType.GodWeapon, p.needShowWeaponGift());
        p = Restart();
        for (int level = 1; level < 10; ++level)
            p.SetLevelStars(level, 1);
        Assert.Equal(GiftType.GodWeapon, p.needShowWeaponGift());
        p.GetWeaponData(WeaponID.FinalGod).UnlockWeapon();
        Assert.Equal(GiftType.None, p.needShowWeaponGift());
        Assert.True(p.needAutoShowVIP());
        Assert.False(p.needAutoShowVIP());
    }

    [Fact]
    public void AchievementTiersAreClaimedInCountOrder()
    {
        // The records are reversed to check that claims follow tier counts, not list order; a
        // record's Count is its threshold.
        DataBaseManager.Instance.AchieveDataRecords.Reverse();
        AchieveSaveData stars = Player.Instance[AchieveType.LevelStars];
        stars.AchieveCount = 10;
        // At count 10, claiming the 9 tier first leaves the 3 tier next; two claims later none
        // remain and the 15 tier is in progress.
        stars.DoClam(DataBaseManager.Instance.AchieveDataRecords.Find(t => t.Count == 9));
        Assert.Equal(3, stars.GetUnclamAchieve().Count);
        stars.DoClam(stars.GetUnclamAchieve());
        stars.DoClam(stars.GetUnclamAchieve());
        Assert.Null(stars.GetUnclamAchieve());
        Assert.Equal(15, stars.GetProgressAchieve().Count);
        stars.AchieveCount = 30;
        Assert.Equal(3, stars.GetUnclamAchieveCount());
        // Restart shows 150 + 1900 = 2050 coins from all six claims.
        while (stars.GetUnclamAchieve() != null)
            stars.DoClam(stars.GetUnclamAchieve());
        Assert.True(stars.IsFinished());
        Assert.Equal(30, stars.GetProgressAchieve().Count);
        Assert.Equal(2050, Restart().Coin);
    }

    [Fact]
    public void LevelUpCostGrowsUntilTopLevel()
    {
        WeaponArchiveData ca = Player.Instance.GetWeaponData(WeaponID.CA);
        // The cost doubles from 80 to 160 after one level; past the top level of 10, LevelUp does
        // nothing and the cost reads 0.
        Assert.Equal(80, ca.GetCurrentLevelUpCost(WeaponValueType.Damage));
        ca.LevelUp(WeaponValueType.Damage);
        Assert.Equal(160, ca.GetCurrentLevelUpCost(WeaponValueType.Damage));
        ca.LevelUpAllToTop();
        ca.LevelUp(WeaponValueType.Range);
        Assert.Equal(new[] { 10, 10, 10 }, new[] { ca.SpeedLevel, ca.DamageLevel, ca.RangeLevel });
        Assert.Equal(0, ca.GetCurrentLevelUpCost(WeaponValueType.Range));
    }

    [Fact]
    public void LeaderboardRanksAgreeWithSelf()
    {
        Player p = Player.Instance;
        for (int level = 0; level <= 10; ++level)
        {
            if (level > 0)
                p.SetLevelStars(level, 3);
            RankArchive self = p.SelfRank;
            // Each pass adds a 3-star level, so the player's stars are level × 3, up to 30.
            Assert.Equal(level * 3, self.Stars);
            Assert.True(p.RankList.Count >= 20 && self.Rank <= 19);
            int rank = 1;
            // List ranks skip the player's own, giving 1, 2, 3, 5 for rank 4; rows above the
            // player hold at least as many stars.
            foreach (RankArchive row in p.RankList)
            {
                if (rank == self.Rank)
                    rank++;
                Assert.Equal(rank++, row.Rank);
                Assert.True(row.Rank < self.Rank ? row.Stars >= self.Stars : row.Stars <= self.Stars);
            }
        }
    }

    [Fact]
    public void SaveReadsBackAfterRestart()
    {
        Player p = Player.Instance;
        p.SetLevelStars(1, 3);
        p.GetWeaponData(WeaponID.CA).UnlockWeapon();
        p.GetWeaponData(WeaponID.CA).LevelUp(WeaponValueType.Range);
        p.LastEquipedWeapon = WeaponID.CA;
        p.Coin = 77;
        p[ChargeType.BuyVip] = 1;
        p.showNewbieGiftFinish();
        // The serialized leaderboard is kept to prove that it reloads unchanged.
        string ranks = SerializeAble.SerializeArray(p.RankList.ToArray()) + p.SelfRank.Serialize();
        p = Restart();
        p.LoadArchive();
        // The stars, the seven weapons, CA's range level 2, its unlock, VIP, the newbie flag and
        // the 77 coins must all read back.
        Assert.Equal(3, p[AchieveType.LevelStars].AchieveCount);
        Assert.Equal(7, p.WeaponList.Count);
        Assert.Equal(2, p.GetEquipedWeapon().RangeLevel);
        Assert.True(p.IsWeaponUnlock(WeaponID.CA) && p.IsVip() && p.showNewbieGift);
        Assert.Equal(77, p.Coin);
        Assert.Equal(ranks, SerializeAble.SerializeArray(p.RankList.ToArray()) + p.SelfRank.Serialize());
    }
}
