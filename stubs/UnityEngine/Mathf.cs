// Stand-in for Unity's Mathf: float helpers, angles in degrees.
using System;

namespace UnityEngine;

public static class Mathf
{
	public static float Abs(float f) => Math.Abs(f);
	public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
	public static float Clamp01(float v) => Clamp(v, 0f, 1f);
	public static float Lerp(float a, float b, float t) => t >= 1f ? b : a + (b - a) * Clamp01(t);
	public static float Repeat(float t, float length) => Clamp(t - (float)Math.Floor(t / length) * length, 0f, length);
	public static float LerpAngle(float a, float b, float t) => a + DeltaAngle(a, b) * Clamp01(t);

	public static float DeltaAngle(float current, float target)
	{
		float d = Repeat(target - current, 360f);
		return d > 180f ? d - 360f : d;
	}
}
