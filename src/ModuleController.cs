/*
 * Module that, on each spawn, advances a global shader dissolve value by a quarter (0, 0.25, 0.5,
 * 0.75, then back to 0); an empty module's spawn is taken back out of the module count.
 */
using UnityEngine;

public class ModuleController : BaseModuleController
{
    static float dissolveValue;

    public bool isEmpty;

    protected override void SpawnNext()
    {
        base.SpawnNext();

        dissolveValue = Mathf.Repeat(dissolveValue + 0.25f, 1);
        Shader.SetGlobalFloat("_DissolveValue", dissolveValue);

        if (isEmpty)
            initialModule.currentModuleCount--;
    }
}
