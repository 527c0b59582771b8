using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds the leaderboard: made-up players whose star totals lie around the player's own. The
/// list holds every other rank in order; the player's rank is the one it leaves out.
/// </summary>
public class FakeRankAgorithm
{
    public const int FakeCount = 20;

    private static FakeRankAgorithm _inst;
    public static FakeRankAgorithm Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new FakeRankAgorithm();
            }
            return _inst;
        }
    }

    public void GenerateAllFakeRankData(ref RankArchive self, ref List<RankArchive> list)
    {
        self.Stars = Player.Instance.GetAllStarCount();
        self.Name = "Me";
        list.Clear();
        for (int i = 0; i < FakeCount; ++i)
        {
            list.Add(new RankArchive
            {
                Name = "Player" + Random.Range(1000, 10000),
                Stars = System.Math.Max(0, self.Stars + (FakeCount / 2 - i) * 2 + Random.Range(-1, 2))
            });
        }
        list.Sort((x, y) => y.Stars.CompareTo(x.Stars));

        int rank = 1;
        self.Rank = 0;
        foreach (RankArchive data in list)
        {
            if (self.Rank == 0 && self.Stars >= data.Stars)
                self.Rank = rank++;
            data.Rank = rank++;
        }
        if (self.Rank == 0)
            self.Rank = rank;
    }
}
