/*
 * The view kinds; each ViewBase subclass returns one from TypeDefine.
 */
namespace UVs.Enums
{
    public enum ViewType
    {
        Main,
        WeaponDisplay,
        LevelSelect,
        CoinRecharge,
        Achievement,
        BuyTreasureBox,
        Rank,
        Payment,
        MissionFailed,
        PauseGame,
        TreasureBoxBattle,
        ChallengSuccess
    }
}
