using AutoGenerator;
using UVs.Enums;

/// <summary>
/// Runs the first-time tutorial: each unfinished node highlights its target; the tap on it is
/// passed to the target button, the node is recorded and the next node of that trigger starts.
/// </summary>
public class NewbieTutorialManager
{
    private static NewbieTutorialManager _inst;
    public static NewbieTutorialManager Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new NewbieTutorialManager();
            }
            return _inst;
        }
    }

    protected TutorialData CurrentNode;
    protected TutorialTarget CurrentTarget;

    /// <summary>
    /// The tutorial level is level 0; it is needed until it has stars.
    /// </summary>
    public bool NeedLoadTutorialLevel
    {
        get { return Player.Instance.GetLevelStars(0) <= 0; }
    }

    /// <summary>
    /// Starts the first unfinished node of that trigger; false when there is none.
    /// </summary>
    public bool checkTutorial(NodeTriggerCondition condition)
    {
        TutorialData node = Player.Instance.InitTutorialDatas().Find(tmp => tmp.TriggerCondition == condition);
        if (node == null)
            return false;
        CurrentNode = node;
        CurrentTarget = ViewTutorialRoot.Instance.TargetDictionary[node.CheckTarget];
        CurrentTarget.SetHighlight(true);
        return true;
    }

    public bool needShowMainUI()
    {
        return Player.Instance.InitTutorialDatas().Exists(tmp => tmp.TriggerCondition == NodeTriggerCondition.ToMainMenu);
    }

    public void OnTargetClicked()
    {
        if (CurrentNode == null)
            return;
        TutorialData node = CurrentNode;
        CurrentNode = null;
        CurrentTarget.SetHighlight(false);
        CurrentTarget.Button.SendMessage("OnClick");
        if (node.CheckTarget == NodeCheckTarget.ShowLevelUpButton)
        {
            ViewMain viewMain = UIMainMenuManager.Instance.GetView(ViewType.Main) as ViewMain;
            viewMain.tutorialOpenLevelUp = true;
        }
        Player.Instance.updateTutorialData(node.EventID, node.NodeID);
        checkTutorial(node.TriggerCondition);
    }
}
