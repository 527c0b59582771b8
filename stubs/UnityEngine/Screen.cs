// Stand-in for Unity's Screen: 1280x720 at 160 dpi; settable.
namespace UnityEngine;

public static class Screen
{
	public static int width { get; set; } = 1280;
	public static int height { get; set; } = 720;
	public static float dpi { get; set; } = 160f;
}
