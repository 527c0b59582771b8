/*
 * Drives the battle scene through damage, mission failure, pausing, treasure boxes and
 * projectiles, checking HP, widgets, audio, the game clock and the save file. Each test loads the
 * scene first, either directly or through Hero or Shot. It then alternates calls on scene
 * singletons with Wait, so timed effects are read just before and just after their thresholds, and
 * later assertions depend on the state that earlier calls leave behind.
 */
using System.IO;
using System.Linq;
using BuffGenerator;
using UnityEngine;
using UVs.Enums;
using Xunit;

public class BattleTest : GameTest
{
    /// <summary>
    /// With done true, Hero first gives level 0 one star; Hero(false) keeps the starting profile,
    /// where 50 damage leaves 81 HP.
    /// </summary>
    static Player Hero(bool done = true)
    {
        Load(SceneBuilder.BattleScene);
        if (done)
            Player.Instance.SetLevelStars(0, 1);
        Player.Instance.ResetHp();
        return Player.Instance;
    }

    /// <summary>
    /// The tests read this file as text to prove that coins set in memory reached disk.
    /// </summary>
    static string SaveFile => Path.Combine(Application.persistentDataPath, "UserDatas.json");

    /// <summary>
    /// Counts the AudioSources under AudioManager that are playing, so an overlapping second clip
    /// would make it read 2.
    /// </summary>
    static int Sounds()
    {
        return AudioManager.Instance.GetComponentsInChildren<AudioSource>().Count(tmp => tmp.isPlaying);
    }

    /// <summary>
    /// Fires from the origin toward z = 10 at 30 units per second, so 0.1 s puts it at z = 3.
    /// </summary>
    static StaticFlyObject Shot()
    {
        Load(SceneBuilder.BattleScene);
        StaticFlyObject shot = new GameObject("Shot").AddComponent<StaticFlyObject>();
        shot.SetFlyInfo(Vector3.zero, new Vector3(0, 0, 10), 30);
        return shot;
    }

    [Fact]
    public void DamageLowersHpFlashesAndFailsOnce()
    {
        Player player = Hero(false);
        UIBattleManager ui = UIBattleManager.Instance;
        player.OnDemage(50);
        Assert.Equal(81f, (float)player.Hp);
        Assert.Equal(0.5f, ui.HpBar.value);
        // With the star set and HP reset, full HP is 100: 30 damage leaves 70, and the bar reads
        // 0.7.
        player.SetLevelStars(0, 1);
        player.ResetHp();
        player.OnDemage(30);
        Assert.Equal(0.7f, ui.HpBar.value, 3);
        Assert.True(ScreenBloodEffect.Instance.Flash.activeSelf);
        Assert.False(ui.LowHpEffect.activeSelf);
        // Immune makes this 50-point hit change nothing.
        BuffController.Instance.CurrentBuff = new BuffData { Type = BuffType.Immune };
        player.OnDemage(50);
        Assert.Equal(70f, (float)player.Hp);
        BuffController.Instance.CurrentBuff = null;
        // 70 - 45 = 25 HP turns the low-HP warning on; the next 30 points fail the mission, and
        // the failure must save the coins.
        player.OnDemage(45);
        Assert.True(ui.LowHpEffect.activeSelf);
        player.Coin = 4321;
        player.OnDemage(30);
        Assert.Contains("4321", File.ReadAllText(SaveFile));
        ViewMissionFailed failed = View<ViewMissionFailed>(ViewType.MissionFailed);
        Assert.True(failed.IsVisible());
        // Damage after the failure must not start it again.
        Wait(1.1f);
        player.OnDemage(10);
        Assert.True(failed.body.activeSelf);
    }

    [Fact]
    public void MissionFailedSlowsPausesThenShowsPanel()
    {
        Player player = Hero();
        UIBattleManager.Instance.EnemyInfo.text = "3/10";
        AudioManager.Instance.PlayClip("bg", AudioManager.AudioType.bg);
        player.OnDemage(100);
        ViewMissionFailed failed = View<ViewMissionFailed>(ViewType.MissionFailed);
        // At 0.5 s the clock is slowed; by 1.1 s it has stopped and the copied 3/10 shows; the
        // label panel and the failed music follow at 1.6 s.
        Wait(0.5f);
        Assert.InRange(GameTimer.Instance.DeltaTime, 0.001f, Program.FrameStep / 2);
        Assert.False(failed.ProcLeftPer.gameObject.activeInHierarchy);
        Wait(0.6f);
        Assert.Equal(0f, GameTimer.Instance.DeltaTime);
        Assert.True(failed.ProcLeftPer.gameObject.activeInHierarchy);
        Assert.Equal("3/10", failed.ProcLeftPer.text);
        Assert.False(failed.failedLabelPanel.activeInHierarchy);
        Wait(0.5f);
        Assert.True(failed.failedLabelPanel.activeInHierarchy);
        Assert.True(AudioManager.Instance.IsPlaying("failed"));
        Assert.False(AudioManager.Instance.IsPlaying("bg"));
        failed.OnCancelClicked();
        Assert.Equal(GiftType.SWeapon, player.needShowGiftType);
        Assert.Equal(SceneLoader.MainMenuScene, Application.loadedLevelName);
    }

    [Fact]
    public void PauseStopsClockAndResumeRestartsIt()
    {
        Load(SceneBuilder.BattleScene);
        // Pausing sets the clock's delta time to 0.
        UIBattleManager.Instance.OnPauseClicked();
        ViewPauseGame pause = View<ViewPauseGame>(ViewType.PauseGame);
        Assert.True(pause.IsVisible());
        Assert.Equal(0f, GameTimer.Instance.DeltaTime);
        pause.OnOptionClicked();
        Assert.True(MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.SystemSettingBattle).gameObject.activeSelf);
        pause.OnResumeClicked();
        Assert.False(pause.IsVisible());
        Assert.True(GameTimer.Instance.DeltaTime > 0);
        // Back saves the coins, sets the weapon gift and returns to the main menu.
        Player.Instance.Coin = 4321;
        pause.OnBackClicked();
        Assert.Equal(GiftType.SWeapon, Player.Instance.needShowGiftType);
        Assert.Equal(SceneLoader.MainMenuScene, Application.loadedLevelName);
        Assert.Contains("4321", File.ReadAllText(SaveFile));
    }

    [Fact]
    public void TreasureBoxGrantsAtOnceOkWaitsForLanding()
    {
        Player player = Hero();
        ViewTreasureBoxBattle box = View<ViewTreasureBoxBattle>(ViewType.TreasureBoxBattle);
        box.Show();
        int before = player.Coin + player.Aoe + player.AutoAim;
        // Rewards are credited at once, and the first OK, pressed during the opening animation, is
        // ignored.
        box.OpenBoxClicked();
        Assert.NotEqual(before, player.Coin + player.Aoe + player.AutoAim);
        Assert.False(box.BoxOpened.gameObject.activeSelf);
        Wait(0.9f);
        Assert.True(box.BoxOpened.gameObject.activeSelf);
        box.OnOkayClicked();
        Assert.True(box.IsVisible());
        Wait(1.2f);
        TreasureWidget widget = box.BoxRoot.GetComponentsInChildren<TreasureWidget>().Single();
        Assert.Equal(new Vector3(0, -141), widget.transform.localPosition);
        box.OnOkayClicked();
        Assert.False(box.IsVisible());
        Assert.True(View<ViewChallengSuccess>(ViewType.ChallengSuccess).IsVisible());
    }

    [Fact]
    public void ProjectileFliesToEndThenRecyclesModel()
    {
        StaticFlyObject shot = Shot();
        shot.SetModel("WeaponRB");
        Transform model = shot.transform.GetChild(0);
        Wait(0.1f);
        Assert.Equal(3f, shot.transform.position.z, 3);
        Wait(0.2f);
        // The destroyed projectile converts to false, while its model is parked, inactive, under
        // ResourceRecycler instead of being destroyed.
        Assert.False(shot);
        Assert.False(model.gameObject.activeSelf);
        Assert.Equal(ResourceRecycler.Instance.transform, model.parent);
        shot = Shot();
        // At 210 units per second it covers 21 units in 0.1 s, which is past z = 10.
        shot.SetFlyInfo(Vector3.zero, new Vector3(0, 0, 10), 210);
        Wait(0.1f);
        Assert.False(shot);
    }

    [Fact]
    public void HurtSoundOncePerHitAndNeverOverlaps()
    {
        Player player = Hero();
        player.OnDemage(28);
        Assert.Equal(1, Sounds());
        player.OnDemage(10);
        Assert.Equal(1, Sounds());
        // After 1.1 s the clip has ended; a 1-point hit then stays silent, while a 10-point hit
        // plays the sound again.
        Wait(1.1f);
        player.OnDemage(1);
        Assert.Equal(0, Sounds());
        player.OnDemage(10);
        Assert.Equal(1, Sounds());
    }

    [Fact]
    public void GameClockDrivesProjectile()
    {
        StaticFlyObject shot = Shot();
        GameTimer.Instance.OnPause();
        Wait(0.1f);
        Assert.Equal(0f, shot.transform.position.z);
        GameTimer.Instance.OnResume();
        // In slow motion the shot moves 0.6 in 0.1 s instead of 3, so the clock runs at a fifth of
        // real time.
        GameTimer.Instance.startSlowMotion(() => { });
        Wait(0.1f);
        Assert.Equal(0.6f, shot.transform.position.z, 3);
    }

    [Fact]
    public void LotteryAddsEachRewardToItsCounterInTurn()
    {
        Player player = Hero();
        ViewTreasureBoxBattle box = View<ViewTreasureBoxBattle>(ViewType.TreasureBoxBattle);
        box.Show();
        int coin = player.Coin, aoe = player.Aoe, aim = player.AutoAim;
        // Seed 2 makes the five draws repeatable and gives all three reward types.
        UnityEngine.Random.InitState(2);
        box.DoLottery(5);
        TreasureWidget[] widgets = box.BoxRoot.GetComponentsInChildren<TreasureWidget>();
        // The Count text is parsed after its first character, so it must be one character followed
        // by digits.
        int Sum(string type) => widgets.Where(tmp => tmp.Icon.spriteName == "Treasure" + type).Sum(tmp => int.Parse(tmp.Count.text.Substring(1)));
        Assert.All(new[] { "Aoe", "AutoAim", "Coin" }, type => Assert.True(Sum(type) > 0));
        Assert.Equal(Sum("Coin"), player.Coin - coin);
        Assert.Equal(Sum("Aoe"), player.Aoe - aoe);
        Assert.Equal(Sum("AutoAim"), player.AutoAim - aim);
        // At 2.1 s the widgets are still landing in turn: the first is placed, the second is not
        // there yet and the fifth has not started.
        Wait(2.1f);
        Assert.Equal(new Vector3(-240, -141), widgets[0].transform.localPosition);
        Assert.NotEqual(new Vector3(-120, -141), widgets[1].transform.localPosition);
        Assert.False(widgets[4].AnimDelay.Target.activeSelf);
        box.OnOkayClicked();
        Assert.True(box.IsVisible());
    }
}
