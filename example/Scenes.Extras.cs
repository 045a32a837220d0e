/*
 * Builds the endless-fall scene from code and links its objects through their fields. Extras calls
 * ExtrasModule for each module prefab, ExtrasZone to put a state zone in each empty module, and
 * SnakePath for each snake path. The two ModuleSettings point at each other, so each refers to the
 * other as its next settings. The player, the camera rig, the record and the first module are also
 * handed to the floating origin as the objects it moves.
 */
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Build index 24, the endless fall: two module settings taking turns (three front modules, then the snake module
    /// and graphic ones; each set opens with its empty module holding a state zone), the first module, the player
    /// falling along -y at 10 a second (its character holds the two states), the camera rig, the distance record and
    /// label, a floating origin 500 down, the snake with an easy, a medium and a hard path, and a loading screen.
    /// </summary>
    static void Extras()
    {
        // Both settings are created before either is filled in, because each one's
        // nextModuleSettings must point at the other.
        var fall = ScriptableObject.CreateInstance<ModuleSettings>();
        var snake = ScriptableObject.CreateInstance<ModuleSettings>();
        fall.moduleNumber = 3;
        fall.nextModuleSettings = snake;
        fall.easy = new[] { ExtrasModule<ModuleController>(StandIn.CreatePrefab("Extras/Module Front"), fall) };
        fall.empty = ExtrasModule<ModuleController>(StandIn.CreatePrefab("Extras/Module Front Empty"), fall);
        // This flag is set after ExtrasModule returns, because the ModuleController is only added
        // inside that helper.
        fall.empty.GetComponent<ModuleController>().isEmpty = true;
        ExtrasZone<FallFrontExtra>(fall.empty);
        snake.moduleNumber = 3;
        snake.nextModuleSettings = fall;
        snake.easy = new[] { ExtrasModule<GraphicModuleController>(StandIn.CreatePrefab("Extras/Module Graphic"), snake) };
        // The snake set's empty slot is a SnakeModuleController, where the fall set's is a
        // ModuleController flagged isEmpty.
        snake.empty = ExtrasModule<SnakeModuleController>(StandIn.CreatePrefab("Extras/Module Snake"), snake);
        ExtrasZone<FallSnakeExtra>(snake.empty);
        var first = ExtrasModule<ModuleController>(new GameObject("First Module"), fall);
        // The first module is a plain object at the origin, not a prefab, and it uses the fall
        // settings.
        first.GetComponent<ModuleController>().firstModule = true;

        var player = new GameObject("Player", typeof(BoxCollider), typeof(ExtrasPlayerState));
        player.layer = Layers.IgnorePlayer;
        // At y -1 the player starts inside the first module's trigger, which spans y 0 to -10.
        player.transform.position = Vector3.down;
        player.AddComponent<Rigidbody>().isKinematic = true;
        var falling = player.AddComponent<MoveTowards>();
        falling.speed = 10;
        falling.target = new GameObject("Fall Target").transform;
        // At speed 10 the player needs 10000 seconds to reach this target.
        falling.target.position = Vector3.down * 100000;
        var character = new GameObject("Character", typeof(BoxCollider), typeof(Animator));
        // The character is on the PLAYER layer while its parent is on IgnorePlayer.
        character.layer = Layers.PLAYER;
        character.transform.parent = player.transform;
        character.AddComponent<Rigidbody>().isKinematic = true;
        var front = character.AddComponent<FallFrontExtra>();
        front.cameraAnimation = "Front";
        front.minPos = new Vector2(-3, -3);
        front.maxPos = new Vector2(3, 3);
        var side = character.AddComponent<FallSnakeExtra>();
        side.cameraAnimation = "Snake";
        side.minPos = front.minPos;
        side.maxPos = front.maxPos;
        // Only the front state is enabled at the start. The Vector2 values are copied as structs,
        // so changing front's bounds later leaves side's as they are.
        side.enabled = false;

        var rig = new GameObject("Camera Rig");
        var views = new RuntimeAnimatorController();
        // These state names match the cameraAnimation strings "Front" and "Snake" given to the two
        // states.
        views.AddState("Front", 1);
        views.AddState("Snake", 1);
        rig.AddComponent<Animator>().runtimeAnimatorController = views;
        rig.AddComponent<ExtraCameraMovement>().target = player.transform;
        var tilt = new GameObject("Camera3D", typeof(Camera3D));
        tilt.transform.parent = rig.transform;
        var cam = new GameObject("Main Camera", typeof(Camera));
        cam.tag = "MainCamera";
        cam.transform.parent = tilt.transform;
        // The camera sits 15 units behind the Camera3D object, along -z.
        cam.transform.localPosition = Vector3.back * 15;

        var record = new GameObject("Distance Record").AddComponent<ExtrasDistance>();
        record.target = player.transform;
        record.canvas = new GameObject("Record Canvas").transform;
        record.canvas.parent = record.transform;
        record.text = new GameObject("Record Text").AddComponent<Text>();
        record.text.transform.parent = record.canvas;
        new GameObject("Distance Label", typeof(UILabel), typeof(UpdateLabel));

        var origin = new GameObject("Floating Origin").AddComponent<ExtraFloatingOrigin>();
        // The player starts at y -1 and falls 10 a second, so it reaches this 40 by 1 by 40
        // trigger after 499 / 10 = 49.9 seconds.
        origin.transform.position = Vector3.down * 500;
        var area = origin.gameObject.AddComponent<BoxCollider>();
        area.isTrigger = true;
        area.size = new Vector3(40, 1, 40);
        origin.moveObjects = new[] { player.transform, rig.transform, first.transform, record.transform };

        var snakeRoot = new GameObject("Snake").transform;
        // The snake root is under the player, so the snake falls with it.
        snakeRoot.parent = player.transform;
        var head = new GameObject("Snake Head").AddComponent<SnakeHead>();
        head.transform.parent = snakeRoot;
        // This rotation points the head's forward along +x and its up along -z.
        head.transform.rotation = Quaternion.LookRotation(Vector3.right, Vector3.back);
        new GameObject("Head Graphics").transform.parent = head.transform;
        head.tailGraphics = new GameObject("Tail Graphics").transform;
        head.tailGraphics.parent = snakeRoot;
        // Each path is a flat list of x, y pairs. The easy path gives four waypoints: (-6,-3),
        // (-2,-3), (2,-3) and (6,-3).
        head.easy = new[] { SnakePath(snakeRoot, "Easy", -6, -3, -2, -3, 2, -3, 6, -3) };
        head.medium = new[] { SnakePath(snakeRoot, "Medium", -6, 3, -2, 3, -2, -3, 2, -3, 6, -3) };
        head.hard = new[] { SnakePath(snakeRoot, "Hard", -6, 0, -4, 3, -2, -3, 0, 3, 2, -3, 6, 0) };
        // The chained assignment sets both delays to 0.5 seconds.
        head.delayBetweenAttacks = head.delayAfterIndication = 0.5f;
        head.indicatorStepTime = 0.05f;
        head.bodyPrefab = StandIn.CreatePrefab("Extras/Snake Body");
        head.bodyPrefab.AddComponent<SnakeBody>().graphicPrefabs = new[]
        {
            StandIn.CreatePrefab("Extras/Snake Turn Left"), StandIn.CreatePrefab("Extras/Snake Straight"),
            StandIn.CreatePrefab("Extras/Snake Turn Right")
        };
        head.indicatorPrefab = StandIn.CreatePrefab("Extras/Snake Indicator");
        var blink = new RuntimeAnimatorController();
        blink.AddState("Idle", 1);
        blink.AddState("Indicator", 1);
        head.indicatorPrefab.AddComponent<Animator>().runtimeAnimatorController = blink;
        LoadingScreen();
    }

    /// <summary>A module: its trigger 10 high below its origin, the next module's place at its bottom.</summary>
    static GameObject ExtrasModule<T>(GameObject go, ModuleSettings settings) where T : BaseModuleController
    {
        var box = go.AddComponent<BoxCollider>();
        box.isTrigger = true;
        // With center -5 and height 10, the trigger spans local y 0 to -10. The next module's
        // position at -10 therefore puts the next module's top at this module's bottom.
        box.center = Vector3.down * 5;
        box.size = new Vector3(20, 10, 20);
        var module = go.AddComponent<T>();
        module.moduleSettings = settings;
        module.nextModulePosition = new GameObject("Next Module Position").transform;
        module.nextModulePosition.parent = go.transform;
        module.nextModulePosition.localPosition = Vector3.down * 10;
        return go;
    }

    /// <summary>A zone across the middle of a module that switches the player to its (disabled) state T.</summary>
    static void ExtrasZone<T>(GameObject module) where T : ExtrasState
    {
        var zone = new GameObject("State Zone");
        zone.transform.parent = module.transform;
        // The zone is 1 unit thick at local y -5, halfway down the module's trigger.
        zone.transform.localPosition = Vector3.down * 5;
        var box = zone.AddComponent<BoxCollider>();
        box.isTrigger = true;
        box.size = new Vector3(20, 1, 20);
        // The state component starts disabled, as on the player's character.
        zone.AddComponent<T>().enabled = false;
    }

    /// <summary>A snake path of linked waypoints at the x, y pairs given, in the snake's plane.</summary>
    static SnakeMovementPosition SnakePath(Transform parent, string name, params float[] xy)
    {
        SnakeMovementPosition first = null, prev = null;
        // Each pass reads one x, y pair, and the waypoints are numbered from 1, so i = 2 gives
        // "(2)".
        for (int i = 0; i < xy.Length; i += 2)
        {
            var p = new GameObject(name + " (" + (i / 2 + 1) + ")").AddComponent<SnakeMovementPosition>();
            p.transform.parent = parent;
            p.transform.localPosition = new Vector3(xy[i], xy[i + 1], 0);
            // Each waypoint is linked both ways to its neighbour. Only the first is returned, and
            // an empty list returns null.
            p.prevPosition = prev;
            if (prev != null) prev.nextPosition = p;
            else first = p;
            prev = p;
        }
        return first;
    }
}
