/*
 * Asset listing the module prefabs for one stretch of level, its length in modules, and the
 * settings used after it.
 */
using UnityEngine;

public class ModuleSettings : ScriptableObject
{
    public GameObject[] easy;
    public GameObject[] medium;
    public GameObject[] hard;
    public GameObject empty;
    public ModuleSettings nextModuleSettings;
    public int moduleNumber;
}
