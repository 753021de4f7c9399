// Console host that does the engine's part: it builds the scenes, plays one and feeds it input.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Every scene is a build delegate in SceneManager.scenes. Play picks one by its list index, and
/// Run and Main then drive the loaded scene from text commands.
/// </summary>
public static class Host
{
    // The scenes in build order, as the build settings would list them.
    static Host()
    {
        // Index 0 is the ad test screen, with a single AdManager.
        SceneManager.scenes.Add(("AdTest", () => new GameObject("AdManager").AddComponent<AdManager>()));
        for (int w = 0; w < 2; w++)
        {
            // The world homes sit at indices 1 and 2, with start 3 and 23 (3 + 1 × 20). start is
            // declared inside the loop so each lambda keeps its own copy; all iterations share w,
            // so capturing it would give both lambdas 2.
            int start = SavedKey.startLevelBuildIndex + w * SavedKey.totalLevel;
            SceneManager.scenes.Add(("World" + (w + 1), () => Home(start)));
        }
        for (int i = 0; i < 2 * SavedKey.totalLevel; i++)
        {
            // Levels fill indices 3 to 42. i = 0 to 19 become Level1 to Level20 in world1, and i =
            // 20 to 39 become Level21 to Level40 in world2, so Level21 is index 23. world is
            // copied per iteration for the same reason as start.
            World world = i < SavedKey.totalLevel ? World.world1 : World.world2;
            SceneManager.scenes.Add(("Level" + (i + 1), () => Level(world)));
        }
        // With two worlds of 20 levels, the test scene lands at index 43.
        SceneManager.scenes.Add(("Test", TestScene));
    }

    static GameObject Make(string name, float x = 0, float y = 0)
    {
        // The constructor already registers the object and gives it a Transform, so only the
        // position needs setting; z stays 0.
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y);
        return go;
    }

    // A prefab is not a live scene object.
    static T Prefab<T>(T c) where T : Component
    {
        // Dropping it from Engine.objects keeps it out of Find, Live, the frame loop and
        // scene-load waking and killing. Only the copies made by Instantiate register and run.
        Engine.objects.Remove(c.gameObject);
        return c;
    }

    static void Home(int start)
    {
        var ui = Make("WelcomeUI").AddComponent<WelcomeUI>();
        ui.startLevelIndex = start;
        ui.canvas = Make("Canvas").transform;
        // The prefab carries a Text because SetTextLabel reads one from each button.
        ui.button = Prefab(Make("LevelButton").AddComponent<LevelBottonManager>());
        ui.button.gameObject.AddComponent<UnityEngine.UI.Text>();
        ui.panelManager = Make("PanelManager");
        ui.watchVideoPanel = Make("WatchVideoPanel");
        ui.overMaxSkipppedPanel = Make("OverMaxSkipppedPanel");
        // The tests expect these panels to stay hidden until a locked level is clicked.
        new[] { ui.panelManager, ui.watchVideoPanel, ui.overMaxSkipppedPanel }.ToList().ForEach(p => p.SetActive(false));
    }

    static GameObject Body(string name, float x)
    {
        var go = Make(name, x);
        go.AddComponent<Rigidbody2D>().isKinematic = true;
        return go;
    }

    static BallManager Ball(string name, int color, float x, BallManager purple, Transform heart)
    {
        var ball = Body(name, x).AddComponent<BallManager>();
        ball.colorIndex = color;
        ball.purpleBall = purple;
        ball.loveHeart = heart;
        return ball;
    }

    static void Level(World world)
    {
        Make("LevelManager").AddComponent<LevelManager>().levelWorld = world;
        Make("UIManager").AddComponent<UIManager>();
        var purple = Prefab(Ball("PurpleBall", 1, 0, null, null));
        var heart = Prefab(Make("LoveHeart").transform);
        Ball("Ball1", 1, -1, purple, heart);
        Ball("Ball2", 2, 1, purple, heart);
        Make("PurpleBucket", 0, -4);
        // The tests expect a velocity of (1.2, 1.6) after one frame: dir (3, 4) normalized to
        // (0.6, 0.8), times speed 2.
        var circle = Body("Circle", 3).AddComponent<MoveCircle>();
        circle.pivot = Make("Pivot", 3).transform;
        circle.dir = new Vector3(3, 4);
        circle.speed = 2;
        circle.maxDis = 1;
        var slider = Make("Slider");
        // motor is a property holding a struct, so the whole JointMotor2D must be assigned at
        // once.
        slider.AddComponent<SliderJoint2D>().motor = new JointMotor2D { motorSpeed = 10 };
        slider.AddComponent<SliderJointControl>();
        var dragged = Body("Dragged", -3);
        dragged.AddComponent<RigidbodyControl>().rb = dragged.GetComponent<Rigidbody2D>();
    }

    static void TestScene()
    {
        Make("LineCastTest").AddComponent<LineCastTest>().t = new[] { Make("Start", -5).transform, Make("End", 5).transform };
        // This square of side 2 at the origin crosses the segment from (-5, 0) to (5, 0) at (-1,
        // 0) and (1, 0).
        Make("Box").AddComponent<PolygonCollider2D>().points = new[] { new Vector2(-1, -1), new Vector2(1, -1), new Vector2(1, 1), new Vector2(-1, 1) };
        var polygon = Make("PolygonTest").AddComponent<PolygonTest>();
        // The triangle's edges cross y 0 at x 2.5 and 3.5. Polygon stays at the origin, so these
        // positions work directly as collider points.
        polygon.points = new[] { Make("P0", 2, -1).transform, Make("P1", 4, -1).transform, Make("P2", 3, 1).transform };
        polygon.collider = Make("Polygon").AddComponent<PolygonCollider2D>();
        // This RigidbodyControl is the one in the Test namespace, not the one used in the levels.
        Make("Follower").AddComponent<Test.RigidbodyControl>().ball = Make("Ball").transform;
    }

    // The ad manager is created once, before the first scene, and kept across scene loads.
    public static void Play(int scene)
    {
        // Clear drops the objects of an earlier Play, kept ones included, without killing them.
        // The new FyberManager must be kept before LoadScene, which kills every object that is not
        // kept and then wakes all that remain.
        Engine.objects.Clear();
        var fyber = Make("FyberManager");
        fyber.AddComponent<FyberManager>();
        UnityEngine.Object.DontDestroyOnLoad(fyber);
        SceneManager.LoadScene(scene);
    }

    public static void Run(string line)
    {
        string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (w[0])
        {
            case "run":
                for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
                break;
            case "level":
                // level N clicks the Nth live level button, counting from 1 in Engine.objects
                // order.
                Engine.Live<LevelBottonManager>()[int.Parse(w[1]) - 1].OnClick();
                break;
            case "press":
                // press X Y B takes screen pixels and a button from 0 to 2. Frame clears down at
                // its end, so GetMouseButtonDown holds for one frame.
                Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]));
                Input.held[int.Parse(w[3])] = Input.down[int.Parse(w[3])] = true;
                break;
            case "release":
                Input.held[int.Parse(w[1])] = false;
                break;
            case "contact":
                Engine.Contact(GameObject.Find(w[1]), GameObject.Find(w[2]));
                break;
            default:
                // Any other first word names a component type. The first live component of that
                // type runs the public method named by the second word; int parameters are parsed,
                // and all others are found as GameObjects by name, e.g. WelcomeUI Close
                // WatchVideoPanel.
                var c = Engine.Live<Component>().First(c => c.GetType().Name == w[0]);
                var m = c.GetType().GetMethod(w[1]);
                m.Invoke(c, m.GetParameters().Select((p, i) => p.ParameterType == typeof(int) ? (object)int.Parse(w[i + 2]) : GameObject.Find(w[i + 2])).ToArray());
                break;
        }
    }

    static void Main(string[] args)
    {
        Play(int.Parse(args[0]));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Run(line);
            // Prefabs are absent from the listing because they are not registered.
            Console.WriteLine(SceneManager.GetActiveScene().name);
            foreach (var o in Engine.objects)
            {
                Console.WriteLine($"  {o.name} {o.transform.position} active {o.activeSelf}");
            }
        }
    }
}
