/*
 * Provides a root transform, created on first use, for objects spawned at runtime, plus a static
 * list of platforms shared by all code.
 */
using System.Collections.Generic;
using UnityEngine;

public class RuntimeObjectHolder : MonoBehaviour
{
    private static Transform _instance;
    public static Transform instance
    {
        get
        {
            // Unity's overloaded boolean check also treats a destroyed holder as missing, for
            // example after a scene unload, so a new holder is created.
            if (!_instance)
            {
                _instance = new GameObject("Runtime Objects Holder").transform;
            }
            return _instance;
        }
    }

	public static List<Platform> platforms = new List<Platform>();
}
