using System;
using UnityEngine;

/// <summary>
/// Hands out the scene's dialogs, found below it (hidden ones too), by type.
/// </summary>
public class MessageBoxManager : MonoBehaviour
{
    public static MessageBoxManager Instance;

    protected MsgBoxBase[] Boxes;

    void Awake()
    {
        Instance = this;
        Boxes = GetComponentsInChildren<MsgBoxBase>(true);
    }

    public MsgBoxBase GetMessageBox(MsgBoxBase.MsgBoxType type)
    {
        return Array.Find(Boxes, tmp => tmp.BoxType == type);
    }

    /// <summary>
    /// Offers the coin pack; onBought runs once it is paid and the coins are added.
    /// </summary>
    public static void ShortOfCoin(Action onBought, Action onCancel = null, bool fromLevelUp = false)
    {
        MsgMoney msg = Instance.GetMessageBox(MsgBoxBase.MsgBoxType.Money) as MsgMoney;
        msg.Show(MsgMoney.ChargeType.BuyCoins, onBought, onCancel, true);
    }
}
