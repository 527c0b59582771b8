// Stand-in for Unity's Resources: shipped text files, host-registered prefabs, blank audio.
using System;
using System.IO;

namespace UnityEngine;

public static class Resources
{
	public static T Load<T>(string path) where T : Object
	{
		if (typeof(T).IsAssignableFrom(typeof(TextAsset)))
		{
			var f = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
			if (File.Exists(f)) return (T)(Object)new TextAsset(File.ReadAllText(f));
		}
		if (typeof(T).IsAssignableFrom(typeof(GameObject)))
			if (EngineHost.prefabs.TryGetValue(path, out var factory)) return (T)(Object)new GameObject(path, factory);
		// Any path yields a clip here, while Unity returns null when the asset is missing.
		if (typeof(T) == typeof(AudioClip)) return (T)(Object)new AudioClip { name = Path.GetFileName(path) };
		return null;
	}
}
