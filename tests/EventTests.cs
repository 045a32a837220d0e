using System;
using UnityEngine;
using Xunit;

public class EventTests
{
    class Spy : MonoBehaviour, IRespawn
    {
        public Action act;
        public void ReInit() => act();
    }

    /// <summary>A player at the origin and a death zone at x 5.</summary>
    static GameObject Player()
    {
        var p = new GameObject("Player", typeof(PlayerDot), typeof(BoxCollider));
        p.GetComponent<Rigidbody>().useGravity = false;
        var death = new GameObject("Death", typeof(BoxCollider));
        death.layer = Layers.DEATH;
        death.GetComponent<BoxCollider>().isTrigger = true;
        death.transform.position = Vector3.right * 5;
        return p;
    }

    static void Die(GameObject p)
    {
        p.transform.position = Vector3.right * 5;
        StandIn.Run(0.05f);
        Assert.Equal(Vector3.zero, p.transform.position);
    }

    [Fact]
    public void NotifyActivatesTargetsAfterTheirDelays()
    {
        StandIn.Reset();
        GameObject a = null, b = null;
        NotifyIActivable n = null;
        StandIn.Build(() =>
        {
            a = new GameObject("A");
            b = new GameObject("B");
            a.SetActive(false);
            b.SetActive(false);
            var later = new GameObject("Later").AddComponent<EnableOnActivate>();
            later.gos = new[] { b };
            later.enable = true;
            var targets = new GameObject("Targets");
            var enable = targets.AddComponent<EnableOnActivate>();
            enable.gos = new[] { a };
            enable.enable = true;
            targets.AddComponent<ActivateAfterTime>().activables = new MonoBehaviour[] { later };
            n = new GameObject("Notify").AddComponent<NotifyIActivable>();
            n.delay = 0.5f;
            n.activables = new[] { targets };
            n.iActivables = new MonoBehaviour[0];
        });
        ((INotify)n).OnEnd();
        StandIn.Run(0.45f);
        Assert.False(a.activeSelf);
        StandIn.Run(0.1f);
        Assert.True(a.activeSelf);
        Assert.False(b.activeSelf);
        StandIn.Run(1f);
        Assert.True(b.activeSelf);
    }

    [Fact]
    public void DeathPutsBackByPriorityUntilTakenOffTheList()
    {
        StandIn.Reset();
        GameObject p = null, obj = null;
        GameObjectNotify g = null;
        CopyPosition c = null;
        NotifyIRespawn taker = null;
        Spy spy = null;
        StandIn.Build(() =>
        {
            p = Player();
            obj = new GameObject("Obj");
            obj.SetActive(false);
            g = new GameObject("G").AddComponent<GameObjectNotify>();
            g.objects = new[] { obj };
            g.respawnable = true;
            c = new GameObject("C").AddComponent<CopyPosition>();
            c.target = new GameObject("Target").transform;
            c.target.position = Vector3.up;
            c.constrains = Vector3.one;
            c.respawn = true;
            c.lateUpdate = false;
            taker = new GameObject("Taker").AddComponent<NotifyIRespawn>();
            taker.respawnableObjects = new[] { g.gameObject, c.gameObject };
            spy = new GameObject("Spy").AddComponent<Spy>();
        });
        // Between priorities 0 and 5: the objects are put back, the copy is not yet moved.
        bool seen = false;
        spy.act = () => seen = !obj.activeSelf && c.transform.position == Vector3.zero;
        Respawn.AddToRespawnList(spy, 1);
        ((INotify)g).OnEnd();
        Assert.True(obj.activeSelf);
        Die(p);
        Assert.True(seen);
        Assert.False(obj.activeSelf);
        Assert.Equal(Vector3.up, c.transform.position);

        ((INotify)taker).OnEnd();
        StandIn.Frame();
        ((INotify)g).OnEnd();
        c.transform.position = Vector3.zero;
        Die(p);
        Assert.True(obj.activeSelf);
        Assert.Equal(Vector3.zero, c.transform.position);
    }

    [Fact]
    public void PlatformsAndLayersSwitchAndComeBackOnDeath()
    {
        StandIn.Reset();
        StandIn.DefineLayer(Layers.IgnorePlayer, "IgnorePlayer");
        GameObject p = null, model = null, obj = null;
        Platform platform = null;
        NotifyPlatform np = null;
        LayerSwitchNotify ls = null;
        StandIn.Build(() =>
        {
            p = Player();
            model = new GameObject("Model");
            new GameObject("Models").AddComponent<ModelSelectorSystem>().models = new[] { model.transform };
            platform = new GameObject("Platform").AddComponent<Platform>();
            np = new GameObject("NP").AddComponent<NotifyPlatform>();
            np.platforms = new[] { platform };
            np.activate = np.activateOnAwake = np.respawnable = true;
            obj = new GameObject("Obj");
            ls = new GameObject("LS").AddComponent<LayerSwitchNotify>();
            ls.nextLayer = "IgnorePlayer";
            ls.objects = new[] { obj };
            ls.playerModel = ls.respawnable = true;
        });
        Assert.False(platform.gameObject.activeSelf);
        ((INotify)np).OnEnd();
        ((INotify)ls).OnEnd();
        StandIn.Frame();
        Assert.True(platform.gameObject.activeSelf);
        Assert.Equal(Layers.IgnorePlayer, obj.layer);
        Assert.Equal(Layers.IgnorePlayer, model.layer);
        Die(p);
        Assert.False(platform.gameObject.activeSelf);
        Assert.Equal(0, obj.layer);
        Assert.Equal(0, model.layer);
    }
}
