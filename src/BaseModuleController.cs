/*
 * Chains level modules end to end. The module flagged first becomes the shared anchor
 * (initialModule); it tracks the newest and oldest live module and a count of spawned modules.
 * When a collider on the IgnorePlayer layer enters a module's trigger, the newest module takes a
 * pooled prefab and places it at its nextModulePosition. When that collider leaves, the oldest
 * module returns its parent to the pool and hands the oldest role to its successor. The
 * triggerEnter and triggerExit flags let each trigger act once per pooled lifetime.
 */
using UnityEngine;

public abstract class BaseModuleController : MonoBehaviour
{
    public bool firstModule;
    public Transform nextModulePosition;
    public ModuleSettings moduleSettings;

    protected GameObject parent;
    /// <summary>
    /// Every spawned module is given the first module's reference, so newest, oldest and the count
    /// all live on one object.
    /// </summary>
    protected BaseModuleController initialModule;
    protected BaseModuleController nextModule;

    /// <summary>
    /// Read and written only through initialModule, so only the anchor's copies carry meaning.
    /// </summary>
    BaseModuleController newerModule;
    BaseModuleController oldestModule;

    [HideInInspector] public int currentModuleCount;

    protected bool triggerEnter;
    protected bool triggerExit;

    protected virtual void Start()
    {
        if (firstModule)
        {
            initialModule = this;
            newerModule = this;
            oldestModule = this;
            // Start spawns one module ahead at once; later spawns come from trigger entries.
            initialModule.newerModule.SpawnNext();
        }
    }

    protected virtual void OnTriggerEnter(Collider c)
    {
        if (triggerEnter) return;

        // Entering on the IgnorePlayer layer spawns after the newest module, keeping the level ahead
        // of the player.
        if (c.gameObject.layer == Layers.IgnorePlayer)
        {
            triggerEnter = true;
            initialModule.newerModule.SpawnNext();
        }
    }

    protected virtual void OnTriggerExit(Collider c)
    {
        if (triggerExit) return;

        if (c.gameObject.layer == Layers.IgnorePlayer)
        {
            triggerExit = true;
            if (initialModule != null)
                initialModule.oldestModule.SaveOldest();
        }
    }

    protected virtual void SpawnNext()
    {
        ModuleSettings settings = moduleSettings;
        GameObject nextPrefab = null;
        if (settings.moduleNumber > 0 && initialModule.currentModuleCount >= settings.moduleNumber)
        {
            settings = moduleSettings.nextModuleSettings;
            initialModule.currentModuleCount = 0;
            nextPrefab = settings.empty;
        }

        // Without an empty prefab in the new settings, a random easy prefab from those settings is
        // used; Random.Range with ints excludes the upper bound.
        if (nextPrefab == null)
        {
            nextPrefab = settings.easy[Random.Range(0, settings.easy.Length)];
        }

        var go = ExtrasPool.GetObject(nextPrefab);
        go.transform.position = nextModulePosition.position;

        var control = go.GetComponentInChildren<BaseModuleController>();
        control.parent = go;
        control.initialModule = initialModule;
        // Marking the new module as newest makes the next trigger entry spawn after it.
        initialModule.newerModule = control;
        nextModule = control;

        initialModule.currentModuleCount++;
    }

    protected virtual void SaveOldest()
    {
        if (!firstModule)
        {
            ExtrasPool.SaveObject(parent);
            // Cleared so the pooled object reacts to triggers again when it is reused.
            triggerEnter = triggerExit = false;
        }

        // The first module is never pooled, yet it still passes the oldest role on.
        initialModule.oldestModule = nextModule;
    }
}
