/*
 * Lazily created on the first Instance access. statisticalByID writes "Statistical: " and the enum
 * name, such as "Statistical: ClickVIPBtn", to the debug log.
 */
using UnityEngine;

/// <summary>
/// Counts the player's actions for analytics; with no analytics service here, each event is
/// logged.
/// </summary>
public class Statistical
{
    public enum StatisticalID
    {
        BuyAutoFinalGodGiftSuccess,
        BuyAutoGodGiftSuccess,
        BuyAutoVIPSuccess,
        BuyClickFinalGodGiftSuccess,
        BuyClickGodGiftSuccess,
        BuyClickVIPSuccess,
        BuyTrailsGiftSuccess,
        BuyWeaponToBuy4500Success,
        ClickAchieveBtn,
        ClickCoinAddBtn,
        ClickFinalGodGiftBtn,
        ClickGodGiftBtn,
        ClickLotteryBtn,
        ClickVIPBtn,
        FirstClickBattleBtn,
        FirstClickLevelUpBtn,
        LevelUpToBuy4500Success
    }

    private static Statistical _inst;
    public static Statistical Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new Statistical();
            }
            return _inst;
        }
    }

    public void statisticalByID(StatisticalID id)
    {
        // Every id is logged the same way; nothing is counted or stored.
        Debug.Log("Statistical: " + id);
    }
}
