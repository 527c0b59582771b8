using System.Collections;
using UnityEngine;

/// <summary>
/// Keeps its target hidden until the delay has passed.
/// </summary>
public class AnimationDelay : MonoBehaviour
{
    public GameObject Target;

    public void SetDelay(float delay, bool ignoreTimeScale)
    {
        Target.SetActive(false);
        StopAllCoroutines();
        StartCoroutine(ShowLater(delay));
    }

    IEnumerator ShowLater(float delay)
    {
        yield return new WaitForSeconds(delay);
        Target.SetActive(true);
    }
}
