/*
 * Module that, after spawning the next module, starts a new snake attack sequence through
 * SnakeHead.instance.
 */
using UnityEngine;

public class SnakeModuleController : BaseModuleController
{
    protected override void SpawnNext()
    {
        base.SpawnNext();

        SnakeHead.instance.Init();
    }
}
