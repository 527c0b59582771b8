/*
 * Drives the main menu's large button, which either unlocks the selected weapon or starts a battle
 * with it. FillData picks the mode from the weapon's unlock flag, swaps the button sprites and
 * shows either the battle root or the unlock root with the icon for that weapon. OnBtnClicked logs
 * a statistic and forwards the click to ViewMain according to the stored State.
 */
using UnityEngine;
using UVs.Enums;

public class BtnGotoBattle : MonoBehaviour
{

    public Transform UnlockRoot;
    public Transform BattleRoot;
    /// <summary>
    /// Until FillData runs, a click is treated as an unlock request.
    /// </summary>
    protected BtnState State = BtnState.UnlockWeapon;

    public enum BtnState
    {
        UnlockWeapon,
        GotoBattle
    }

    public Transform ACannonRoot;
    public Transform ALaserRoot;
    public Transform SCannonRoot;
    public Transform SGunRoot;
    public Transform GodLaserRoot;
    public Transform FinalLaserRoot;

    public UIButton BtnWidget;

    public void FillData(WeaponArchiveData data)
    {
        if (data.Unlocked)
        {
            BattleRoot.gameObject.SetActive(true);
            UnlockRoot.gameObject.SetActive(false);
            BtnWidget.normalSprite = "BtnBigYellow";
            BtnWidget.pressedSprite = "BtnBigYellowBright";
            State = BtnState.GotoBattle;
        }
        else
        {
            BtnWidget.normalSprite = "BtnGreen2";
            BtnWidget.pressedSprite = "BtnGreen2Bright";
            // Each root is switched on only when its weapon ID matches, so a locked weapon shows
            // its own icon. An ID not listed here shows none of them.
            ACannonRoot.gameObject.SetActive(data.ID == AutoGenerator.WeaponID.CA);
            ALaserRoot.gameObject.SetActive(data.ID == AutoGenerator.WeaponID.LA);
            SCannonRoot.gameObject.SetActive(data.ID == AutoGenerator.WeaponID.CS);
            SGunRoot.gameObject.SetActive(data.ID == AutoGenerator.WeaponID.RS);
            GodLaserRoot.gameObject.SetActive(data.ID == AutoGenerator.WeaponID.LGod);
            FinalLaserRoot.gameObject.SetActive(data.ID == AutoGenerator.WeaponID.FinalGod);
            BattleRoot.gameObject.SetActive(false);
            UnlockRoot.gameObject.SetActive(true);
            State = BtnState.UnlockWeapon;
        }
    }

    public void OnBtnClicked()
    {
        var viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;
        // The statistic is sent on every click, whichever mode the button is in.
        Statistical.Instance.statisticalByID(Statistical.StatisticalID.FirstClickBattleBtn);
        switch (State)
        {
            case BtnState.UnlockWeapon:
                viewMain.OnUnlockWeaponClicked();
                break;
            // Any state other than UnlockWeapon starts the battle.
            default:
                viewMain.OnGotoBattleClicked();
                break;
        }
    }
}
