// Stand-in for Unity's Input: the touches set by EngineHost.SetTouches.
namespace UnityEngine;

public static class Input
{
	public static int touchCount => EngineHost.touches.Length;
	public static Touch GetTouch(int index) => EngineHost.touches[index];
}
