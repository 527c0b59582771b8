using UnityEngine;

/// <summary>
/// Base of the dialogs that MessageBoxManager hands out by type.
/// </summary>
public abstract class MsgBoxBase : MonoBehaviour
{
    public enum MsgBoxType
    {
        YesNo,
        Money,
        Success,
        SystemSettingBattle
    }

    public abstract MsgBoxType BoxType { get; }

    protected void ShowBox()
    {
        gameObject.SetActive(true);
    }

    public void OnCloseClicked()
    {
        gameObject.SetActive(false);
    }
}
