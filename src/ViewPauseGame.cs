/*
 * Pause overlay for battles: resume restarts the game timer and closes the view, options opens the
 * battle settings box, and back flags the gift check and saves the archive before loading the main
 * menu.
 */
using AutoGenerator;
using UnityEngine;
using UVs.Enums;
public class ViewPauseGame:ViewBase
{
    #region implements
    public override ViewType TypeDefine
    {
        get { return ViewType.PauseGame; }
    }
    #endregion

    public void OnResumeClicked()
    {
        GameTimer.Instance.OnResume();
		CloseView();
    }

    public void OnOptionClicked()
    {
        MsgSystemSettingBattle msg =MessageBoxManager.Instance.GetMessageBox(MsgBoxBase.MsgBoxType.SystemSettingBattle) as MsgSystemSettingBattle;
        msg.Show ();
    }

    public void OnBackClicked()
    {
		Player.Instance.checkNeedShowGiftAtMainMenu(true);
		Player.Instance.SaveArchive();
        SceneLoader.Instance.GotoMainMenu(true);
    }

    public void Show()
    {
        ShowView();
    }
}
