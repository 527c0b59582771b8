// Stand-in for Unity's Time: advanced by EngineHost.Step.
namespace UnityEngine;

public static class Time
{
	public static float deltaTime { get; internal set; }
	public static float time { get; internal set; }
	public static float realtimeSinceStartup { get; internal set; }
}
