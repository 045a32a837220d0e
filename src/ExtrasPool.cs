using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Reuses the extras' instances: SaveObject puts one away inactive, GetObject gives back a saved
/// instance of that prefab or a new one.
/// </summary>
public static class ExtrasPool
{
    static Dictionary<GameObject, GameObject> prefabOf = new Dictionary<GameObject, GameObject>();
    static Dictionary<GameObject, Stack<GameObject>> saved = new Dictionary<GameObject, Stack<GameObject>>();

    public static GameObject GetObject(GameObject prefab)
    {
        Stack<GameObject> stack;
        if (saved.TryGetValue(prefab, out stack))
        {
            while (stack.Count > 0)
            {
                GameObject go = stack.Pop();
                // Instances destroyed with their scene are dropped.
                if (go != null)
                {
                    go.SetActive(true);
                    return go;
                }
            }
        }

        // Kept under RuntimeObjectHolder, so ExtraFloatingOrigin shifts it with the other runtime objects.
        GameObject created = Object.Instantiate(prefab, RuntimeObjectHolder.instance);
        prefabOf[created] = prefab;
        return created;
    }

    /// <summary>
    /// An object that did not come from GetObject is only deactivated.
    /// </summary>
    public static void SaveObject(GameObject go)
    {
        go.SetActive(false);

        GameObject prefab;
        if (!prefabOf.TryGetValue(go, out prefab))
        {
            return;
        }

        Stack<GameObject> stack;
        if (!saved.TryGetValue(prefab, out stack))
        {
            stack = new Stack<GameObject>();
            saved.Add(prefab, stack);
        }
        stack.Push(go);
    }
}
