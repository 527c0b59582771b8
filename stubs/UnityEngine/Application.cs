// Stand-in for Unity's Application: Quit, LoadLevel of host-registered scenes, the save folder.
using System;
using System.IO;

namespace UnityEngine;

public static class Application
{
	public static bool isQuitting { get; private set; }
	public static int loadedLevel { get; internal set; }
	public static string loadedLevelName { get; internal set; }

	/// <summary>
	/// Only sets isQuitting and logs; Unity's Quit shuts the running player down.
	/// </summary>
	public static void Quit() { isQuitting = true; Debug.Log("Application.Quit"); }

	public static void LoadLevel(int index) => EngineHost.Load(s => s.index == index, index.ToString());
	public static void LoadLevel(string name) => EngineHost.Load(s => s.name == name, name);

	public static string persistentDataPath
	{
		get
		{
			var p = Environment.GetEnvironmentVariable("GAME_DATA_PATH");
			if (string.IsNullOrEmpty(p))
				p = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "Game");
			Directory.CreateDirectory(p);
			return p;
		}
	}
}
