// Stand-in for Unity's Transform: hierarchy and placement (parent rotation and scale ignored).
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine;

public enum Space { World }

public class Transform : Component, IEnumerable
{
	Transform _parent;
	readonly List<Transform> children = new();

	internal Transform() { }

	public Vector3 localPosition { get; set; }
	public Quaternion localRotation { get; set; }
	/// <summary>
	/// localScale starts at zero here, while Unity starts it at one.
	/// </summary>
	public Vector3 localScale { get; set; }

	public Transform parent
	{
		get => _parent;
		// Keeps localPosition, so the world position moves; Unity's parent setter keeps the world
		// placement instead.
		set
		{
			_parent?.children.Remove(this);
			_parent = value;
			_parent?.children.Add(this);
		}
	}

	public int childCount => children.Count;
	public Transform GetChild(int index) => children[index];
	public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();

	Vector3 ParentPos => _parent is null ? Vector3.zero : _parent.position;
	public Vector3 position { get => ParentPos + localPosition; set => localPosition = value - ParentPos; }

	// World rotation: the parent's Euler angles plus the local ones.
	Vector3 ParentEuler => _parent is null ? Vector3.zero : _parent.eulerAngles;
	public Vector3 eulerAngles { get => ParentEuler + localEulerAngles; set => localEulerAngles = value - ParentEuler; }
	public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value.x, value.y, value.z); }

	public void Translate(Vector3 translation, Space relativeTo) => position += translation;

	public void LookAt(Vector3 worldPosition)
	{
		var d = worldPosition - position;
		if (d.sqrMagnitude < 1e-12f) return;
		var deg = 180 / Math.PI;
		eulerAngles = new Vector3((float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * deg), (float)(Math.Atan2(d.x, d.z) * deg), 0f);
	}
}
