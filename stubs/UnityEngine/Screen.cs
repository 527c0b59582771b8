// Stand-in for Unity's Screen: 1280x720 at 160 dpi.
namespace UnityEngine;

public static class Screen
{
	public static int width { get; } = 1280;
	public static int height { get; } = 720;
	public static float dpi { get; } = 160f;
}
