// Stand-in for Unity's Touch and TouchPhase.
namespace UnityEngine;

public enum TouchPhase { Moved }

public struct Touch
{
	public Vector2 position, deltaPosition;
	public float deltaTime;
	public TouchPhase phase;
}
