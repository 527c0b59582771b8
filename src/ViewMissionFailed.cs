/*
 * Mission-failed screen: Show copies the enemy info text into the progress label and hides the
 * body until a slow-motion effect finishes. ShowBody then pauses the timer, reveals the body and
 * ends the battle, and half a second later a coroutine shows the failure label and swaps all audio
 * for the failed clip.
 */
using UnityEngine;
using UVs.Enums;
using System.Collections;
using System.Collections.Generic;

public class ViewMissionFailed : ViewBase
{
    public UILabel ProcLeftPer;
    public GameObject body;
    public GameObject failedLabelPanel;
    //wait
    public AnimationDelay animationDelay;

    #region implements
    public override ViewType TypeDefine
    {
        get { return ViewType.MissionFailed; }
    }
    #endregion

    public void OnCancelClicked()
    {
        // Flags the main-menu gift check before returning to the main menu.
        Player.Instance.checkNeedShowGiftAtMainMenu(true);
        SceneLoader.Instance.GotoMainMenu(true);
    }

    public void Show()
    {
        ProcLeftPer.text = UIBattleManager.Instance.EnemyInfo.text;
        ShowView();
        body.SetActive(false);
        GameTimer.Instance.startSlowMotion(ShowBody);
    }
    public void ShowBody()
    {
        GameTimer.Instance.OnPause();
        body.SetActive(true);
        UIBattleManager.Instance.OnBattleEnd();
        StartCoroutine(showAnim());
    }
    IEnumerator showAnim()
    {
        yield return new WaitForSeconds(0.5f);
        failedLabelPanel.SetActive(true);
        AudioManager.Instance.stopBg();
        AudioManager.Instance.StopAllSfx();
        AudioManager.Instance.PlayClip("failed", AudioManager.AudioType.sfx);
    }
}
