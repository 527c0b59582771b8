// Stand-in for Unity's SystemInfo: the device id is this machine's.
using System;
using System.IO;

namespace UnityEngine;

public static class SystemInfo
{
	public static string deviceUniqueIdentifier
	{
		get
		{
			const string f = "/etc/machine-id";
			var id = File.Exists(f) ? File.ReadAllText(f).Trim() : "";
			return id.Length > 0 ? id : Environment.MachineName;
		}
	}
}
