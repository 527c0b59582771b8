// Stand-in for Unity's Color: r, g, b, a from 0 to 1.
namespace UnityEngine;

public struct Color
{
	public float r, g, b, a;

	public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }

	public static Color black => new Color(0f, 0f, 0f);
}
