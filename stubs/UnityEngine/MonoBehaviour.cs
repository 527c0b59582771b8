// Stand-in for Unity's MonoBehaviour: a script EngineHost.Step runs, with coroutines.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class MonoBehaviour : Behaviour
{
	internal bool awoken, started;
	readonly List<Coroutine> routines = new();

	// Runs to the first yield now; EngineHost.Step resumes it in later frames.
	public Coroutine StartCoroutine(IEnumerator routine)
	{
		var co = new Coroutine(routine);
		routines.Add(co);
		Advance(co);
		return co;
	}

	public void StopAllCoroutines() => routines.Clear();

	internal void StepCoroutines()
	{
		foreach (var co in routines.ToArray())
			if (routines.Contains(co) && co.frame < EngineHost.frame && Time.time + 1e-4f >= co.wakeAt) Advance(co);
	}

	void Advance(Coroutine co)
	{
		co.frame = EngineHost.frame;
		co.wakeAt = 0f;
		while (co.stack.TryPeek(out var top))
		{
			if (!top.MoveNext()) co.stack.Pop();
			else if (top.Current is IEnumerator nested) co.stack.Push(nested);
			else
			{
				if (top.Current is WaitForSeconds w) co.wakeAt = Time.time + w.seconds;
				return;
			}
		}
		routines.Remove(co);
	}
}
