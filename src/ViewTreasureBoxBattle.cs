/*
 * Runs the in-battle treasure box popup. Opening the box rolls rewards through
 * TreasureBoxAlgorithm and adds them to Player at once. It then shakes the box and flies one
 * widget per roll into slot positions. AnimationFinished, from ViewBase, gates clicks: DoLottery
 * clears it and the last widget's scale tween sets it again. Widgets come from ResourceRecycler,
 * are tracked in ModelList, and are recycled on Show and at the start of each lottery.
 * OnOkayClicked opens the challenge success view and closes this one.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UVs.Enums;

public class ViewTreasureBoxBattle : ViewBase
{
    public UISprite TreasureBg;
    public UISprite BoxClosed;
    public UISprite BoxOpened;
    public Transform BoxRoot;
    public Transform BtnOpen;

    protected int BoxCount;
    /// <summary>
    /// The five reward slots are 120 units apart and centred on x = 0.
    /// </summary>
    private static readonly Vector3[] NormalPositions = new Vector3[]
    {
        new Vector3(-240,-141),
        new Vector3(-120,-141),
        new Vector3(0,-141),
        new Vector3(120,-141),
        new Vector3(240,-141)
    };
    protected List<ResourcePaire> ModelList = new List<ResourcePaire>();

    public override ViewType TypeDefine
    {
        get { return ViewType.TreasureBoxBattle; }
    }

    public override void CloseView()
    {
        base.CloseView();
    }

    protected override void OnInit()
    {
        base.OnInit();
    }

    public void Show()
    {
        base.ShowView();
        BtnOpen.gameObject.SetActive(false);
        TreasureBg.gameObject.SetActive(false);
        BoxOpened.gameObject.SetActive(false);
        BtnOpen.gameObject.SetActive(true);

        // Widgets left over from an earlier opening are returned before the popup is shown.
        RecycleModels();
    }

    public void OpenBoxClicked()
    {
        if (!AnimationFinished)
        {
            return;
        }
        DoLottery(1);
    } 

    public void DoLottery(int count)
    {
        RecycleModels();
        BoxCount = count;
        // Opening and Okay clicks are ignored from here until the last widget's animation ends.
        AnimationFinished = false;
        BoxClosed.gameObject.SetActive(true);
        TreasureBg.gameObject.SetActive(false);
        BoxOpened.gameObject.SetActive(false);
        BtnOpen.gameObject.SetActive(false);
        AudioManager.Instance.PlayClip("openbox_01", AudioManager.AudioType.sfx);

        var shack = UITweener.Begin<TweenRotation>(BoxClosed.gameObject, 0.8f);
        shack.delay = 0;
        shack.from = new Vector3(0,0,0);
        shack.to = new Vector3(0, 0, 10);
        shack.method = UITweener.Method.BounceOut;
        // The old handlers are cleared before adding a new one, so repeated openings do not stack
        // OnShackFinish calls on the same tween.
        shack.onFinished.Clear();
        EventDelegate.Add(shack.onFinished, OnShackFinish);

        TreasureBoxAlgorithm.TreasureType type;
        int typeCount;
        for (var i = 0; i < count; i++)
        {
            // Each roll is credited to the player before its widget is built, so rewards do not
            // depend on the animation.
            TreasureBoxAlgorithm.OpenTreasureBox(out type, out typeCount);
            ProcessTreasure(type, typeCount);

            FillWidget(i, type, typeCount, count);
        }
    }

    void OnShackFinish()
    {
        BoxOpened.gameObject.SetActive(true);
        BoxClosed.gameObject.SetActive(false);
        TreasureBg.gameObject.SetActive(true);
    }

    protected void ProcessTreasure(TreasureBoxAlgorithm.TreasureType type, int count)
    {
        switch (type)
        {
            case TreasureBoxAlgorithm.TreasureType.Aoe:
                Player.Instance.Aoe += count;
                break;
            case TreasureBoxAlgorithm.TreasureType.AutoAim:
                Player.Instance.AutoAim += count;
                break;
            case TreasureBoxAlgorithm.TreasureType.Coin:
                Player.Instance.Coin += count;
                break;
            default:
                // An unknown treasure type throws, which ends the loop in DoLottery for the
                // remaining rolls.
                throw new ArgumentOutOfRangeException("type");
        }
    }

    private void FillWidget(int idx, TreasureBoxAlgorithm.TreasureType treasureType, int treasureCount, int totalCount)
    {
        ResourcePaire model = ResourceRecycler.Instance.CreateUIModel("TreasureWidgetBattle", Vector3.zero,
            Quaternion.identity, Vector3.one, true, BoxRoot);
        TreasureWidget widget = model.GameObj.GetComponent<TreasureWidget>();
        widget.FillData(treasureType, treasureCount);
        ModelList.Add(model);
        // Widgets are staggered after the 0.8 s shake: widget i starts at 1.5 + 0.3·i s, e.g. idx
        // 2 starts at 2.1 s.
        widget.AnimDelay.SetDelay(1.5f + idx * 0.3f, false);

        var tweenPos = UITweener.Begin<TweenPosition>(widget.gameObject, 0.5f);
        // Each widget starts at (0,178), over the box, at zero scale, then moves to its slot while
        // growing to full size.
        tweenPos.value = new Vector3(0,178,0);
        tweenPos.from = tweenPos.value;
        tweenPos.to = GetBoxPosition(BoxCount, idx);
        tweenPos.method = UITweener.Method.EaseInOut;
        tweenPos.delay = 1.5f + idx * 0.3f;

        var tweenScale = UITweener.Begin<TweenScale>(widget.gameObject, 0.5f);
        tweenScale.value = Vector3.zero;
        tweenScale.from = tweenScale.value;
        tweenScale.to = Vector3.one;
        tweenScale.method = UITweener.Method.EaseInOut;
        tweenScale.delay = 1.5f + idx * 0.3f;
        tweenScale.onFinished.Clear();

        // Only the last widget signals the end, because its delay is the largest and its tween
        // finishes last.
        if (idx == BoxCount - 1)
        {
            EventDelegate.Add(tweenScale.onFinished, OnLotteryAnimationFinished);
        }
    }

    void OnLotteryAnimationFinished()
    {
        AnimationFinished = true;
    }

    private void RecycleModels()
    {
        foreach (var model in ModelList)
        {
            // The loop variable can't be passed by ref, so it is copied to a local first.
            var temp = model;
            ResourceRecycler.Instance.SafeDestroyUIModel(ref temp);
        }
        ModelList.Clear();
    }

    private static Vector3 GetBoxPosition(int total, int idx)
    {
        // A single reward goes to the centre slot (x = 0). Otherwise idx picks a slot from the
        // left, e.g. three rewards land at -240, -120 and 0. Only five slots exist.
        if(total == 1)
        {
            return NormalPositions[2];
        }

        return NormalPositions[idx];
    }

    public void OnOkayClicked()
    {
        // Okay is ignored until all reward widgets have landed.
        if (!AnimationFinished)
        {
            return;
        }

        
        var challengView = UIBattleManager.Instance.GetView(ViewType.ChallengSuccess) as ViewChallengSuccess;
        challengView.Show();
        CloseView();

    }
}
