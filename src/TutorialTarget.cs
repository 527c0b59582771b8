using UnityEngine;

/// <summary>
/// What the tutorial highlights for one step: the black cover sprites, the button to tap, its
/// pointing animation and widgets, and the objects hidden meanwhile.
/// </summary>
public class TutorialTarget
{
    public GameObject[] BlackSprites;
    public GameObject Button;
    public GameObject AnimationObject;
    public UIWidget[] Widgets;
    public GameObject[] HideObjects;

    public TutorialTarget(GameObject[] blackSprites, GameObject button, GameObject animationObject, UIWidget[] widgets, GameObject[] hideObjects)
    {
        BlackSprites = blackSprites;
        Button = button;
        AnimationObject = animationObject;
        Widgets = widgets;
        HideObjects = hideObjects;
    }

    public void SetHighlight(bool highlight)
    {
        foreach (GameObject obj in BlackSprites)
            obj.SetActive(highlight);
        AnimationObject.SetActive(highlight);
        foreach (GameObject obj in HideObjects)
            obj.SetActive(!highlight);
    }
}
