/*
 * Reuses hidden GameObjects through one stack per object name. RecycleChilds empties a parent into
 * the pool. Create pops the most recent pooled object of that name, or instantiates the Resources
 * prefab of that name when none is left, and gives null when there is no such prefab.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池: RecycleChilds takes objects back hidden, Create hands them out again by name.
/// </summary>
public static class ZENDENIAPool
{
    static Dictionary<string, Stack<GameObject>> pool = new Dictionary<string, Stack<GameObject>>();

    public static GameObject Create(string name, Transform parent, bool active)
    {
        GameObject obj = null;
        Stack<GameObject> free;
        if (pool.TryGetValue(name, out free))
        {
            // Unity's destroyed-object test makes !obj true for entries destroyed while pooled, so
            // they are popped and dropped.
            while (free.Count > 0 && !obj)
            {
                obj = free.Pop();
            }
        }
        if (!obj)
        {
            GameObject prefab = Resources.Load<GameObject>(name);
            if (prefab == null)
            {
                return null;
            }
            obj = Object.Instantiate(prefab);
            // Instantiate appends "(Clone)" to the name, so the name is reset here to keep the
            // clone under the same pool key.
            obj.name = name;
        }
        obj.transform.SetParent(parent);
        obj.SetActive(active);
        return obj;
    }

    public static void RecycleChilds(GameObject parent)
    {
        while (parent.transform.childCount > 0)
        {
            GameObject obj = parent.transform.GetChild(0).gameObject;
            obj.SetActive(false);
            obj.transform.SetParent(null);
            // Pooled objects are unparented roots, so without this call a scene load would destroy
            // them.
            Object.DontDestroyOnLoad(obj);
            if (!pool.ContainsKey(obj.name))
            {
                pool[obj.name] = new Stack<GameObject>();
            }
            pool[obj.name].Push(obj);
        }
    }
}
