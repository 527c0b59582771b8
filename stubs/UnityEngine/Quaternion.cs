// Stand-in for Unity's Quaternion: holds Euler angles in degrees, each in [0,360).
namespace UnityEngine;

public struct Quaternion
{
	Vector3 e;

	public static Quaternion identity => default;
	public static Quaternion Euler(float x, float y, float z) => new() { eulerAngles = new Vector3(x, y, z) };

	public Vector3 eulerAngles { get => e; set => e = new Vector3(N(value.x), N(value.y), N(value.z)); }

	static float N(float a) => (a = Mathf.Repeat(a, 360f)) >= 360f ? 0f : a;
}
