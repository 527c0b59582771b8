/*
 * Awake publishes the instance and hides the panel; showTrailerForChapter sets the text and
 * callback, then opens it.
 */
using System;
using UnityEngine;

/// <summary>
/// A full-screen text panel; closing it calls onClose.
/// </summary>
public class ViewTrailerManager : MonoBehaviour
{
    public static ViewTrailerManager Instance;

    public UILabel Text;
    protected Action OnClose;

    void Awake()
    {
        Instance = this;
        gameObject.SetActive(false);
    }

    public void showTrailerForChapter(string text, bool isChapter, bool showBuy, bool showClose, Action onClose, bool pause)
    {
        Text.text = text;
        OnClose = onClose;
        gameObject.SetActive(true);
    }

    public void OnCloseClicked()
    {
        // The panel hides before onClose runs, so the callback can open it again.
        gameObject.SetActive(false);
        if (OnClose != null)
            OnClose();
    }
}
