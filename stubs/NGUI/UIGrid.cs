// Stand-in for NGUI's UIGrid: lists its children; no layout.
using System.Collections.Generic;
using UnityEngine;

public class UIGrid : MonoBehaviour
{
	public List<Transform> GetChildList()
	{
		var list = new List<Transform>();
		foreach (Transform t in transform) list.Add(t);
		return list;
	}
}
