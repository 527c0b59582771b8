// Stand-in for Unity's Touch and TouchPhase.
namespace UnityEngine;

public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

public struct Touch
{
	public Vector2 position, deltaPosition;
	public float deltaTime;
	public TouchPhase phase;
}
