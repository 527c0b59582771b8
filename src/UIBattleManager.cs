using UnityEngine;
using UVs.Enums;

/// <summary>
/// The battle scene's views and its HUD: enemy progress, the player's HP bar, the low-health
/// overlay and the pause button.
/// </summary>
public class UIBattleManager : UIManagerBase
{
    public static UIBattleManager Instance;

    public UILabel EnemyInfo;
    public UIProgressBar HpBar;
    public GameObject LowHpEffect;
    public GameObject BattleControls;

    [HideInInspector]
    public bool isMissionFailed = false;

    protected override void Awake()
    {
        base.Awake();
        Instance = this;
    }

    public void SetPlayerHp(float hp)
    {
        HpBar.value = hp / SceneLoader.PlayerInitHp;
    }

    public void BeginBloodEffect()
    {
        LowHpEffect.SetActive(true);
    }

    public void OnBattleEnd()
    {
        BattleControls.SetActive(false);
    }

    public void OnPauseClicked()
    {
        GameTimer.Instance.OnPause();
        ViewPauseGame view = GetView(ViewType.PauseGame) as ViewPauseGame;
        view.Show();
    }
}
