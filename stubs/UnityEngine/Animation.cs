// Stand-in for Unity's Animation: its AnimationStates (one named "default"); Play does nothing.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public class Animation : Behaviour, IEnumerable
{
	readonly List<AnimationState> states = new() { new AnimationState { name = "default" } };

	public AnimationState this[string name] => states.Find(s => s.name == name);

	public void Play() { }
	public IEnumerator GetEnumerator() => states.GetEnumerator();
}
