using System.Collections.Generic;
using AutoGenerator;
using UnityEngine;

/// <summary>
/// The tutorial layer: views register what each step highlights; a tap on it goes to the
/// highlighted button.
/// </summary>
public class ViewTutorialRoot : MonoBehaviour
{
    public static ViewTutorialRoot Instance;

    public Dictionary<NodeCheckTarget, TutorialTarget> TargetDictionary = new Dictionary<NodeCheckTarget, TutorialTarget>();

    void Awake()
    {
        Instance = this;
    }

    public void OnClick()
    {
        NewbieTutorialManager.Instance.OnTargetClicked();
    }
}
