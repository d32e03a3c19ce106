using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A fresh stand-in scene for each test, with a main camera at the origin: one world unit is 48
/// screen pixels and world (0, 0) is screen (400, 240).
/// </summary>
public abstract class Scene
{
    protected readonly GameObject cam;

    protected Scene()
    {
        Engine.Reset("Level");
        PlayerPrefs.DeleteAll();
        cam = Go("Main Camera", 0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
    }

    protected static GameObject Go(string name, float x = 0, float y = 0, float z = 0)
    {
        var g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        return g;
    }

    protected static GameObject Off(string name)
    {
        var g = Go(name);
        g.SetActive(false);
        return g;
    }

    protected static bool Playing(string item) => Engine.Find("AudioController/" + item) is GameObject g && g.GetComponent<AudioSource>().isPlaying;

    protected static int Pos(Component c) => Pos(c.gameObject);
    protected static int Pos(GameObject g) => g.GetComponent<Animator>().GetInteger("Position");

    protected static T Make<T>(float x = 0, float y = 0) where T : Component => Go(typeof(T).Name, x, y).AddComponent<T>();

    protected static void Press(float x, float y) => Engine.Press(400 + 48 * x, 240 + 48 * y);

    /// <summary>Press and release at a world point, a frame each.</summary>
    protected static void Tap(float x, float y = 0)
    {
        Press(x, y);
        Engine.Step();
        Engine.Release();
        Engine.Step();
    }

    /// <summary>Clicks a GUI button laid out for the 800x480 reference screen.</summary>
    protected static void Click(float guiX, float guiY)
    {
        Engine.Press(guiX, 480 - guiY);
        Engine.Step();
        Engine.Release();
        Engine.Step();
    }

    /// <summary>A player with PointGo2 that walks to taps through the main camera.</summary>
    protected GameObject Player(float x = 0)
    {
        var p = Go("Player", x);
        p.AddComponent<Animator>();
        p.AddComponent<PointGo2>().MainCamera = cam;
        return p;
    }

    /// <summary>A FlashLight on the player, with the pause menu on the camera that it reads.</summary>
    protected FlashLight Torch(GameObject player)
    {
        cam.AddComponent<TouchPauseMenu>();
        var f = player.AddComponent<FlashLight>();
        f.Darkness = Go("Darkness");
        f.TorchLight = Go("TorchLight");
        f.TorchDark = Go("TorchDark");
        return f;
    }

    protected static T Touchable<T>(float x = 0, float y = 0) where T : Component
    {
        var t = Make<T>(x, y);
        t.gameObject.AddComponent<BoxCollider2D>();
        return t;
    }
}
