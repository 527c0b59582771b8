/*
 * Leaderboard view that fills twenty RankWidget children of GridRoot from Player.RankList. It
 * inserts the player's own entry among them and scrolls the list near that position.
 */
using UnityEngine;
using UVs.Enums;

public class ViewRank : ViewBase
{
    public Transform AnimRoot;
    public UIGrid GridRoot;
    public UIScrollView ClipPanel;
    protected RankWidget[] Widgets;

    #region implements
    public override ViewType TypeDefine
    {
        get { return ViewType.Rank; }
    }
    #endregion

    public void Show()
    {
        ShowView();
        RefreshRank();
    }

    public void RefreshRank()
    {
        // Widgets are looked up once from the first twenty grid children and reused on every later
        // refresh.
        if (Widgets == null)
        {
            Widgets = new RankWidget[20];
            var child = GridRoot.GetChildList();

            for (int i = 0; i < Widgets.Length; ++i)
            {
                Widgets[i] = child[i].GetComponent<RankWidget>();
            }
        }

        var ranks = Player.Instance.RankList;
        var self = Player.Instance.SelfRank;
        //Drag amount.
        if (self.Rank <= 9)
        {
            ClipPanel.SetDragAmount(0.5f, (self.Rank - 1) / 20.0f, false);
        }
        else
        {
            ClipPanel.SetDragAmount(0.5f, 0.5f, false);
        }

        // Reads nineteen entries. If ranks[i] has rank self.Rank + 1, slot i gets the player and
        // slot i+1 that entry. Other entries ranked after the player also shift to slot i+1, while
        // better-ranked entries stay at slot i.
        for (int i = 0; i < Widgets.Length - 1; ++i)
        {
            if (ranks[i].Rank == self.Rank + 1)
            {//Show self and next.
                Widgets[i].FillData(self, true);
                Widgets[i + 1].FillData(ranks[i], false);
            }
            else if (ranks[i].Rank > self.Rank)
            {
                Widgets[i + 1].FillData(ranks[i], false);
            }
            else
            {
                Widgets[i].FillData(ranks[i], false);
            }
        }
    }
}
