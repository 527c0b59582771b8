// Stand-in for Unity's Vector2.
namespace UnityEngine;

public struct Vector2
{
	public float x, y;

	public Vector2(float x, float y) { this.x = x; this.y = y; }

	public float sqrMagnitude => x * x + y * y;
	public float SqrMagnitude() => sqrMagnitude;
}
