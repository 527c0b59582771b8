using System.Collections;
using UnityEngine;

/// <summary>
/// The red flash over the screen when the player is hit.
/// </summary>
public class ScreenBloodEffect : MonoBehaviour
{
    public static ScreenBloodEffect Instance;
    public GameObject Flash;
    public float FlashSeconds = 0.2f;

    void Awake()
    {
        Instance = this;
    }

    public void showBloodEffect()
    {
        Flash.SetActive(true);
        StopAllCoroutines();
        StartCoroutine(HideFlash());
    }

    IEnumerator HideFlash()
    {
        yield return new WaitForSeconds(FlashSeconds);
        Flash.SetActive(false);
    }
}
