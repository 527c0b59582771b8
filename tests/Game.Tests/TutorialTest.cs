/*
 * Exercises the main menu's first-run tutorial through ViewTutorialRoot clicks and checks which
 * overlay objects are shown. The first click opens the upgrade panel. The second click performs
 * the first upgrade, logs FirstClickLevelUpBtn and completes node (1, 2). A later reload then
 * shows the queued gift.
 */
using AutoGenerator;
using UVs.Enums;
using Xunit;

/// <summary>
/// The first-time tutorial on the main menu.
/// </summary>
public class TutorialTest : GameTest
{
    [Fact]
    public void NewProfileIsLedThroughTheFirstUpgrade()
    {
        // The queued gift stays hidden while the tutorial runs and appears only after the reload
        // below.
        Player.Instance.needShowGiftType = GiftType.SWeapon;
        Load(SceneLoader.MainMenuScene);
        ViewMain main = View<ViewMain>(ViewType.Main);
        Assert.True(main.TutorialBlackSprite[0].activeSelf);
        Assert.True(main.ShowLevelUAnimationGameObject.activeSelf);
        Assert.False(main.TutorialHideGameObjects[0].activeSelf);
        Assert.False(ViewGift.Instance.gameObject.activeSelf);

        ViewTutorialRoot.Instance.OnClick();
        Assert.True(main.tutorialOpenLevelUp);
        Assert.True(main.Upgrade.OneToTopRoot.gameObject.activeSelf);
        Assert.False(main.ShowLevelUAnimationGameObject.activeSelf);
        Assert.True(main.LevelUpAnimationGameObject.activeSelf);

        Assert.Contains("FirstClickLevelUpBtn", Output(ViewTutorialRoot.Instance.OnClick));
        Assert.Equal("2", main.Attributes[0].Level.text);
        Assert.False(main.TutorialBlackSprite[0].activeSelf);
        Assert.True(main.TutorialHideGameObjects[0].activeSelf);
        // Completing this node is what lets the later menu load skip the tutorial overlay.
        Assert.True(Player.Instance.tutorialNodeIsFinish(1, 2));

        Load(SceneLoader.MainMenuScene);
        Assert.False(View<ViewMain>(ViewType.Main).TutorialBlackSprite[0].activeSelf);
        Assert.True(ViewGift.Instance.gameObject.activeSelf);
    }

    [Fact]
    public void FinishedTutorialShowsNothing()
    {
        Player player = Player.Instance;
        Assert.True(NewbieTutorialManager.Instance.needShowMainUI());
        Assert.True(NewbieTutorialManager.Instance.NeedLoadTutorialLevel);
        // Stars on level 0 and node (1, 2) together turn off both tutorial checks.
        player.SetLevelStars(0, 3);
        player.updateTutorialData(1, 2);
        Assert.False(NewbieTutorialManager.Instance.needShowMainUI());
        Assert.False(NewbieTutorialManager.Instance.NeedLoadTutorialLevel);

        Load(SceneLoader.MainMenuScene);
        ViewMain main = View<ViewMain>(ViewType.Main);
        Assert.False(main.TutorialBlackSprite[0].activeSelf);
        Assert.True(main.TutorialHideGameObjects[0].activeSelf);
        // Once the tutorial is finished, a tutorial click does not upgrade, so the level label
        // stays "1".
        ViewTutorialRoot.Instance.OnClick();
        Assert.Equal("1", main.Attributes[0].Level.text);
    }
}
