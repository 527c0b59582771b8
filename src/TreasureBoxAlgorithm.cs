using UnityEngine;

/// <summary>
/// Rolls a treasure box's reward: a kind picked by weight, and its amount.
/// </summary>
public static class TreasureBoxAlgorithm
{
    public enum TreasureType
    {
        Aoe,
        AutoAim,
        Coin
    }

    private static readonly int[] Weights = new[] { 25, 25, 50 };
    private static readonly int[] Counts = new[] { 1, 1, 100 };

    public static void OpenTreasureBox(out TreasureType type, out int count)
    {
        int roll = Random.Range(0, 100);
        int idx = 0;
        while (roll >= Weights[idx])
        {
            roll -= Weights[idx];
            idx++;
        }
        type = (TreasureType)idx;
        count = Counts[idx];
    }
}
