// Stand-in for Unity's Random.
namespace UnityEngine;

public static class Random
{
	static System.Random rng = new System.Random();

	public static void InitState(int seed) => rng = new System.Random(seed);
	/// <summary>
	/// When max is below min this stub returns min, unlike Unity, which swaps the two.
	/// </summary>
	public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
}
