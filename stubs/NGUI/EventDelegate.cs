// Stand-in for NGUI's EventDelegate: a callback in a list such as onFinished.
using System.Collections.Generic;

public class EventDelegate
{
	public delegate void Callback();

	readonly Callback callback;

	public EventDelegate(Callback call) => callback = call;

	public static void Add(List<EventDelegate> list, Callback call)
	{
		if (!list.Exists(d => d.callback == call)) list.Add(new EventDelegate(call));
	}

	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (var d in list.ToArray()) d.callback?.Invoke();
	}
}
