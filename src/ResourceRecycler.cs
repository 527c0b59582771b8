/*
 * Keeps one scene-surviving pool per prefab name. CreateModel pops the most recently returned
 * object for that name, or instantiates a fresh one from Resources, then places it under the given
 * parent. SafeDestroyModel pushes the object back inactive under the recycler, using the pair's
 * Name as the pool key. The UI variants only forward to these two methods.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes models from prefabs and keeps the ones given back, hidden, to reuse them by name; it
/// outlives scene loads, so ClearAllModelAndEff drops them.
/// </summary>
public class ResourceRecycler : MonoBehaviour
{
    private static ResourceRecycler _inst;
    public static ResourceRecycler Instance
    {
        get
        {
            if (_inst == null)
            {
                _inst = new GameObject("ResourceRecycler").AddComponent<ResourceRecycler>();
                DontDestroyOnLoad(_inst.gameObject);
            }
            return _inst;
        }
    }

    protected Dictionary<string, List<GameObject>> Recycled = new Dictionary<string, List<GameObject>>();

    public ResourcePaire CreateModel(string name, Vector3 pos, Quaternion rot, Vector3 scale, bool active, Transform parent)
    {
        GameObject obj = null;
        List<GameObject> list;
        if (Recycled.TryGetValue(name, out list) && list.Count > 0)
        {
            // Last returned, first reused; taking from the end avoids shifting the list.
            obj = list[list.Count - 1];
            list.RemoveAt(list.Count - 1);
        }
        else
        {
            obj = (GameObject)Object.Instantiate(Resources.Load<GameObject>(name));
            // Renamed to the prefab name, which drops Unity's "(Clone)" suffix.
            obj.name = name;
        }
        // Position, rotation and scale are local to the parent and are set again on every reuse.
        obj.transform.parent = parent;
        obj.transform.localPosition = pos;
        obj.transform.localRotation = rot;
        obj.transform.localScale = scale;
        obj.SetActive(active);
        return new ResourcePaire { Name = name, GameObj = obj };
    }

    public ResourcePaire CreateUIModel(string name, Vector3 pos, Quaternion rot, Vector3 scale, bool active, Transform parent)
    {
        return CreateModel(name, pos, rot, scale, active, parent);
    }

    /// <summary>
    /// Hides the model under the recycler for reuse and clears the caller's reference.
    /// </summary>
    public void SafeDestroyModel(ref ResourcePaire pair)
    {
        if (pair == null)
            return;
        // A GameObj already destroyed fails Unity's boolean check and is not pooled, but the
        // reference is still cleared.
        if (pair.GameObj)
        {
            pair.GameObj.SetActive(false);
            pair.GameObj.transform.parent = transform;
            if (!Recycled.ContainsKey(pair.Name))
                Recycled[pair.Name] = new List<GameObject>();
            Recycled[pair.Name].Add(pair.GameObj);
        }
        // Through ref, the caller's own variable becomes null, so a second call with it returns at
        // once.
        pair = null;
    }

    public void SafeDestroyUIModel(ref ResourcePaire pair)
    {
        SafeDestroyModel(ref pair);
    }

    public void ClearAllModelAndEff()
    {
        foreach (List<GameObject> list in Recycled.Values)
        {
            foreach (GameObject obj in list)
                Object.Destroy(obj);
        }
        // Later CreateModel calls instantiate fresh objects; models still handed out are not
        // touched.
        Recycled.Clear();
    }
}
