// Stand-in for Unity's GameObject: a holder of components with a Transform.
using System;
using System.Collections.Generic;

namespace UnityEngine;

public class GameObject : Object
{
	internal readonly List<Component> components = new();
	internal readonly Func<GameObject> factory;

	public Transform transform { get; }
	public bool activeSelf { get; private set; } = true;
	public bool activeInHierarchy => activeSelf && (transform.parent is null || transform.parent.gameObject.activeInHierarchy);

	public GameObject(string name) : this(name, null) => EngineHost.live.Add(this);

	// With a factory: a prefab template, not live; Instantiate calls the factory.
	internal GameObject(string name, Func<GameObject> factory)
	{
		this.name = name;
		this.factory = factory;
		transform = AddComponent<Transform>();
	}

	/// <summary>
	/// Here SetActive only sets the flag and calls no OnEnable or OnDisable itself, unlike Unity,
	/// which calls them on the object's scripts.
	/// </summary>
	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

	public Component AddComponent(Type type)
	{
		var c = (Component)Activator.CreateInstance(type, true);
		c.gameObject = this;
		components.Add(c);
		if (c is MonoBehaviour m && factory == null) EngineHost.behaviours.Add(m);
		return c;
	}

	public T GetComponent<T>()
	{
		foreach (var c in components)
			if (c is T t) return t;
		return default;
	}

	public T[] GetComponentsInChildren<T>(bool includeInactive = false)
	{
		var r = new List<T>();
		Collect(r, includeInactive);
		return r.ToArray();
	}

	void Collect<T>(List<T> r, bool all)
	{
		if (!all && !activeInHierarchy) return;
		foreach (var c in components)
			if (c is T t) r.Add(t);
		foreach (Transform child in transform) child.gameObject.Collect(r, all);
	}

	public void SendMessage(string methodName)
	{
		foreach (var c in components.ToArray()) EngineHost.Call(c, methodName);
	}

	public static GameObject Find(string name) => EngineHost.live.Find(g => g.name == name && g.activeInHierarchy);
}
