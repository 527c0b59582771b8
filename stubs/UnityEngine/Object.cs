// Stand-in for Unity's Object: a destroyed one equals null, as in Unity.
namespace UnityEngine;

public class Object
{
	internal bool destroyed, keepOnLoad;

	public virtual string name { get; set; }

	static bool Dead(Object o) => o is null || o.destroyed;
	public static implicit operator bool(Object o) => !Dead(o);
	public static bool operator ==(Object a, Object b) => Dead(a) || Dead(b) ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
	public static bool operator !=(Object a, Object b) => !(a == b);
	public override bool Equals(object o) => o is Object other ? this == other : o is null && destroyed;
	public override int GetHashCode() => base.GetHashCode();

	/// <summary>
	/// Destroys immediately, while Unity defers destruction until the frame ends.
	/// </summary>
	public static void Destroy(Object o)
	{
		if (Dead(o) || o is Transform) return;
		if (o is GameObject g) g.transform.parent = null;
		if (o is Component c) c.gameObject.components.Remove(c);
		Retire(o);
	}

	static void Retire(Object o)
	{
		o.destroyed = true;
		if (o is GameObject g)
		{
			foreach (Transform t in g.transform) Retire(t.gameObject);
			EngineHost.live.Remove(g);
			g.components.ForEach(Retire);
		}
		if (o is MonoBehaviour m)
		{
			EngineHost.behaviours.Remove(m);
			m.StopAllCoroutines();
		}
	}

	/// <summary>
	/// Rebuilds the object through its factory, while Unity clones the original instead.
	/// </summary>
	public static Object Instantiate(Object original)
	{
		return ((GameObject)original).factory();
	}

	public static void DontDestroyOnLoad(Object o)
	{
		o.keepOnLoad = true;
	}
}
