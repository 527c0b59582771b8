// Stand-in for Unity's Coroutine: a running coroutine.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public sealed class Coroutine
{
	internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
	internal int frame;
	internal float wakeAt;

	internal Coroutine(IEnumerator routine) => stack.Push(routine);
}
