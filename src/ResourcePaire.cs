using UnityEngine;

/// <summary>
/// A model made by ResourceRecycler and the prefab name it was made from.
/// </summary>
public class ResourcePaire
{
    public string Name;
    public GameObject GameObj;
}
