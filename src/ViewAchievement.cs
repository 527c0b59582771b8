using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UVs.Enums;

/// <summary>
/// Lists the player's achievements, one AchieveWidget row each, taken from the grid's children.
/// Claims wait until the opening animation ends.
/// </summary>
public class ViewAchievement : ViewBase
{
    public UIGrid GridRoot;
    public Animation OpenAnimation;
    public float OpenAnimationSeconds = 0.5f;
    protected AchieveWidget[] Widgets;

    public override ViewType TypeDefine
    {
        get { return ViewType.Achievement; }
    }

    public void Show()
    {
        ShowView();
        RefreshView(true);
    }

    /// <summary>
    /// Fills a row per achievement and hides the spare rows; playAnimation replays the opening.
    /// </summary>
    public void RefreshView(bool playAnimation)
    {
        if (Widgets == null)
        {
            List<Transform> child = GridRoot.GetChildList();
            Widgets = new AchieveWidget[child.Count];
            for (int i = 0; i < Widgets.Length; ++i)
            {
                Widgets[i] = child[i].GetComponent<AchieveWidget>();
            }
        }

        List<AchieveSaveData> achievements = Player.Instance.Achievements;
        for (int i = 0; i < Widgets.Length; ++i)
        {
            Widgets[i].gameObject.SetActive(i < achievements.Count);
            if (i < achievements.Count)
            {
                Widgets[i].FillData(achievements[i]);
            }
        }

        if (playAnimation)
        {
            AnimationFinished = false;
            OpenAnimation.Play();
            StartCoroutine(WaitOpenAnimation());
        }
    }

    IEnumerator WaitOpenAnimation()
    {
        yield return new WaitForSeconds(OpenAnimationSeconds);
        AnimationFinished = true;
    }
}
