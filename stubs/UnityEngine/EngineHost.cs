// Stand-in for the Unity player: scenes, prefabs, touches and the frame loop.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine;

public static class EngineHost
{
	internal static readonly List<GameObject> live = new();
	internal static readonly List<MonoBehaviour> behaviours = new();
	internal static readonly Dictionary<string, Func<GameObject>> prefabs = new();
	static readonly List<(int index, string name, Action build)> scenes = new();
	static readonly Dictionary<(Type, string), MethodInfo> methods = new();
	internal static Touch[] touches = new Touch[0];
	internal static int frame;

	/// <summary>Live GameObjects in creation order (a snapshot).</summary>
	public static IReadOnlyList<GameObject> AllObjects => live.ToArray();

	/// <summary>Application.LoadLevel(index or name) runs build.</summary>
	public static void RegisterScene(int index, string name, Action build)
	{
		scenes.RemoveAll(s => s.index == index || s.name == name);
		scenes.Add((index, name, build));
	}

	/// <summary>Resources.Load of that name gives a template whose Instantiate calls factory.</summary>
	public static void RegisterPrefab(string name, Func<GameObject> factory) => prefabs[name] = factory;

	/// <summary>What Input reports until set again.</summary>
	public static void SetTouches(params Touch[] touches) => EngineHost.touches = touches ?? new Touch[0];

	/// <summary>One frame: Time, then Awake and Start once and Update on active enabled scripts, then coroutines.</summary>
	public static void Step(float deltaTime)
	{
		frame++;
		Time.deltaTime = deltaTime;
		Time.time += deltaTime;
		Time.realtimeSinceStartup += deltaTime;
		// As in Unity, every new script's Awake runs before any Start, and Start before its first Update.
		foreach (var b in behaviours.ToArray())
			if (Runs(b) && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
		foreach (var b in behaviours.ToArray())
			if (Runs(b) && b.awoken && !b.started) { b.started = true; Call(b, "Start"); }
		foreach (var b in behaviours.ToArray())
			if (Runs(b) && b.started) Call(b, "Update");
		foreach (var b in behaviours.ToArray())
			if (b && b.gameObject.activeInHierarchy) b.StepCoroutines();
	}

	/// <summary>Destroys every live object, clears touches, sets time to 0; keeps scenes and prefabs.</summary>
	public static void Reset()
	{
		foreach (var g in live.ToArray()) Object.Destroy(g);
		touches = new Touch[0];
		Time.deltaTime = Time.time = Time.realtimeSinceStartup = 0f;
	}

	static bool Runs(MonoBehaviour b) => b && b.enabled && b.gameObject.activeInHierarchy;

	internal static void Load(Predicate<(int index, string name, Action build)> match, string what)
	{
		var i = scenes.FindIndex(match);
		if (i < 0) { Debug.LogError("No scene " + what); return; }
		foreach (var g in live.ToArray())
			if (g && g.transform.parent is null && !g.keepOnLoad) Object.Destroy(g);
		(Application.loadedLevel, Application.loadedLevelName) = (scenes[i].index, scenes[i].name);
		scenes[i].build();
	}

	// Calls the parameterless instance method of that name (any access, own or base type), if any.
	internal static void Call(object target, string name)
	{
		const BindingFlags f = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		if (!methods.TryGetValue((target.GetType(), name), out var m))
			for (var t = target.GetType(); t != null && m == null; t = t.BaseType)
				methods[(target.GetType(), name)] = m = t.GetMethod(name, f, null, Type.EmptyTypes, null);
		m?.Invoke(target, BindingFlags.DoNotWrapExceptions, null, null, null);
	}
}
