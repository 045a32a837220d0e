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

    static GameObject Player()
    {
        var p = new GameObject("Player", typeof(PlayerDot), typeof(BoxCollider));
        p.GetComponent<Rigidbody>().useGravity = false;
        var death = Add<BoxCollider>("Death");
        death.isTrigger = true;
        death.gameObject.layer = Layers.DEATH;
        death.transform.position = Vector3.right * 5;
        return p;
    }

    static void Die(GameObject p)
    {
        p.transform.position = Vector3.right * 5;
        StandIn.Run(0.05f);
        Assert.Equal(Vector3.zero, p.transform.position);
    }

    static T Add<T>(string name) where T : Component => new GameObject(name).AddComponent<T>();

    [Fact]
    public void NotifyActivatesTargetsAfterTheirDelays()
    {
        StandIn.Reset();
        EnableOnActivate now = null, later = null;
        NotifyIActivable n = null;
        StandIn.Build(() =>
        {
            now = Add<EnableOnActivate>("Targets");
            later = Add<EnableOnActivate>("Later");
            now.gos = new[] { new GameObject("A") };
            later.gos = new[] { new GameObject("B") };
            foreach (var e in new[] { now, later }) e.gos[0].SetActive(false);
            now.enable = later.enable = true;
            now.gameObject.AddComponent<ActivateAfterTime>().activables = new[] { later };
            n = Add<NotifyIActivable>("Notify");
            n.delay = 0.5f;
            n.activables = new[] { now.gameObject };
            n.iActivables = new MonoBehaviour[0];
        });
        ((INotify)n).OnEnd();
        StandIn.Run(0.45f);
        Assert.False(now.gos[0].activeSelf);
        StandIn.Run(0.1f);
        Assert.True(now.gos[0].activeSelf);
        Assert.False(later.gos[0].activeSelf);
        StandIn.Run(1f);
        Assert.True(later.gos[0].activeSelf);
    }

    [Fact]
    public void DeathPutsBackByPriorityUntilTakenOffTheList()
    {
        StandIn.Reset();
        GameObject p = null, obj = null;
        GameObjectNotify g = null;
        CopyPosition c = null;
        NotifyIRespawn taker = null;
        StandIn.Build(() =>
        {
            p = Player();
            obj = new GameObject("Obj");
            obj.SetActive(false);
            g = Add<GameObjectNotify>("G");
            g.objects = new[] { obj };
            c = Add<CopyPosition>("C");
            c.target = new GameObject("Target").transform;
            c.target.position = Vector3.up;
            c.constrains = Vector3.one;
            g.respawnable = c.respawn = true;
            c.lateUpdate = false;
            taker = Add<NotifyIRespawn>("Taker");
            taker.respawnableObjects = new[] { g.gameObject, c.gameObject };
        });
        // At priority 1 the objects are back, the copy not yet moved.
        bool seen = false;
        var spy = Add<Spy>("Spy");
        spy.act = () => seen = !obj.activeSelf && c.transform.position == Vector3.zero;
        Respawn.AddToRespawnList(spy, 1);
        ((INotify)g).OnEnd();
        Assert.True(obj.activeSelf);
        Die(p);
        Assert.True(seen && !obj.activeSelf);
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
        NotifyPlatform np = null;
        LayerSwitchNotify ls = null;
        StandIn.Build(() =>
        {
            p = Player();
            model = new GameObject("Model");
            Add<ModelSelectorSystem>("Models").models = new[] { model.transform };
            np = Add<NotifyPlatform>("NP");
            np.platforms = new[] { Add<Platform>("Platform") };
            np.activate = np.activateOnAwake = np.respawnable = true;
            obj = new GameObject("Obj");
            ls = Add<LayerSwitchNotify>("LS");
            ls.nextLayer = "IgnorePlayer";
            ls.objects = new[] { obj };
            ls.playerModel = ls.respawnable = true;
        });
        var platform = np.platforms[0].gameObject;
        Assert.False(platform.activeSelf);
        ((INotify)np).OnEnd();
        ((INotify)ls).OnEnd();
        StandIn.Frame();
        Assert.True(platform.activeSelf);
        Assert.Equal(Layers.IgnorePlayer, obj.layer);
        Assert.Equal(Layers.IgnorePlayer, model.layer);
        Die(p);
        Assert.False(platform.activeSelf);
        Assert.Equal(0, obj.layer);
        Assert.Equal(0, model.layer);
    }
}
