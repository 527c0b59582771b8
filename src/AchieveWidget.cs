/*
 * Shows one achievement row in one of three states: every tier finished, a tier reached and
 * waiting to be claimed, or a tier still in progress. FillData reads the save data, switches the
 * matching widgets on, and sets ClickedFunc only in the claimable state. OnWidgetClicked runs that
 * handler only after the achievement view's animation has finished. It then refreshes that view
 * and the main menu's achievement count and plays a sound. DoClam claims the pending tier and
 * redraws the row from the same cached data, so the row moves on to its next state.
 */
using System;
using UnityEngine;
using UVs.Enums;

public class AchieveWidget : MonoBehaviour {

    public Transform Finished;
    public Transform Unclam;
    public Transform Unachieve;
    public UISprite FinishedProc;
    public UIProgressBar UnfinishedProc;
    public UILabel ProgressInfo;
    public UISprite Icon;
    public UILabel Description;
    public UILabel UnclamReward;
    public UILabel UnfinishedReward;

    protected AchieveSaveData CachedData;
    protected delegate void OnAchieveClickedFunc();

    protected OnAchieveClickedFunc ClickedFunc;

    public void OnWidgetClicked()
    {
        // ClickedFunc is null in the finished and in-progress states, so clicks on those rows do
        // nothing.
        if (ClickedFunc != null)
        {
            var view = UIMainMenuManager.Instance.GetView(ViewType.Achievement) as ViewAchievement;
            // A click that arrives while the achievement view is still animating is dropped, not
            // queued.
            if (!view.IsAnimationFinished())
            {
                return;
            }
            ClickedFunc();

            // The whole list is redrawn after the claim because the claimed row may change state
            // or order.
            view.RefreshView(false);

            var viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;
            if (viewMain && viewMain.IsVisible())
            {
                viewMain.RefreshAchieveCount();
            }
            AudioManager.Instance.PlayClip("openbox_02", AudioManager.AudioType.sfx);
        }
    }

    public void FillData(AchieveSaveData achieve)
    {
        CachedData = achieve;
        Icon.spriteName = achieve.Icon;
        if (achieve.IsFinished())
        {
            // A fully finished achievement shows the last tier's text, filled with that tier's
            // target count.
            var limitData = achieve.GetLastAchieve();
            Description.text = GetDescription(limitData, limitData.Count);
            FinishedProc.gameObject.SetActive(true);
            ProgressInfo.gameObject.SetActive(false);
            UnfinishedProc.gameObject.SetActive(false);
            Finished.gameObject.SetActive(true);
            Unclam.gameObject.SetActive(false);
            Unachieve.gameObject.SetActive(false);
            ClickedFunc = null;
        }
        else
        {
            var unClamData = achieve.GetUnclamAchieve();
            if (unClamData != null)
            {
                Description.text = GetDescription(unClamData, unClamData.Count);
                FinishedProc.gameObject.SetActive(false);
                ProgressInfo.gameObject.SetActive(true);
                UnfinishedProc.gameObject.SetActive(true);
                // A claimable tier has reached its target, so the label shows target over target
                // and the bar is full, e.g. a target of 10 shows "10/10".
                ProgressInfo.text = unClamData.Count + "/" + unClamData.Count;
                UnfinishedProc.value = 1.0f;
                UnclamReward.text = unClamData.Coin.ToString();
                Finished.gameObject.SetActive(false);
                Unclam.gameObject.SetActive(true);
                Unachieve.gameObject.SetActive(false);
                ClickedFunc = DoClam;
            }
            else
            {
                var progress = achieve.GetProgressAchieve();
                Description.text = GetDescription(progress, progress.Count);
                FinishedProc.gameObject.SetActive(false);
                ProgressInfo.gameObject.SetActive(true);
                UnfinishedProc.gameObject.SetActive(true);
                ProgressInfo.text = achieve.AchieveCount + "/" + progress.Count;
                // The float cast avoids integer division, which would give 0 until completion;
                // e.g. 3 of 10 gives 0.3.
                UnfinishedProc.value = (float)achieve.AchieveCount / progress.Count;
                UnfinishedReward.text = progress.Coin.ToString();
                Finished.gameObject.SetActive(false);
                Unclam.gameObject.SetActive(false);
                Unachieve.gameObject.SetActive(true);
                ClickedFunc = null;
            }
        }
    }

    string GetDescription(AutoGenerator.AchieveData data, int count)
    {
        // The tier's description is a format string, and count fills its {0} placeholder.
        return string.Format(data.Description, count);
    }

    public void DoClam()
    {
        // The claim uses the tier that is unclaimed right now, and the refill then shows the next
        // claimable tier, the progress tier or the finished state.
        CachedData.DoClam(CachedData.GetUnclamAchieve());
        FillData(CachedData);
    }
}
