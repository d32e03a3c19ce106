/*
 * Exercises the game's camera, overlay, screen-setup and movement scripts by building each on
 * small objects from the Scene base and driving the engine with Engine.Step and Engine.Run. The
 * checks cover camera size and position, sprite colours, the GUI records in Engine.Drawn, saved
 * prefs and the loaded level. Most checks read state after a set span of time, so they bracket the
 * moment a script must act rather than test one instant. Each test adds its scripts to fresh
 * objects and uses the shared cam object where a script needs a camera.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CameraScreenTests : Scene
{
    /// <summary>
    /// Read again on every access, so each assertion sees the camera's current orthographicSize.
    /// </summary>
    Camera Size => cam.GetComponent<Camera>();

    [Fact]
    public void CameraFollow_EasesToTheTargetAndZoomsInWhileItsPlayerFootRuns()
    {
        var p = Player();
        p.AddComponent<PlayerFoot>();
        var f = cam.AddComponent<CameraFollow>();
        f.target = p.transform; f.Height = 1; f.MaxZoom = 5;
        // One second in, the size must already be below 4.9 and the camera strictly between its
        // start and the target in x and y, which shows easing rather than a jump to the target.
        Tap(3); Engine.Run(1);
        Assert.True(Size.orthographicSize < 4.9f);
        Assert.InRange(cam.transform.position.x, 0.01f, 3); Assert.InRange(cam.transform.position.y, 0.01f, 1);
        // Five seconds in, the size must equal MaxZoom 5 exactly, so the zoom has to settle on
        // that value rather than only approach it.
        Engine.Run(4);
        Assert.Equal(5, Size.orthographicSize);
    }

    [Fact]
    public void SimpleCameraFollow_EasesToTheTargetWithoutZooming()
    {
        var f = cam.AddComponent<SimpleCameraFollow>();
        // The target is at x 4 and Height is 1, so after two seconds the camera must lie between
        // 0.5 and 4 in x and between 0.1 and 1 in y while the size stays at 5.
        f.target = Go("Target", 4).transform; f.Height = 1;
        Engine.Run(2);
        Assert.InRange(cam.transform.position.x, 0.5f, 4); Assert.InRange(cam.transform.position.y, 0.1f, 1);
        Assert.Equal(5, Size.orthographicSize);
    }

    [Fact]
    public void ControlHeightFollow_SetsNewHeightPastPositionXAndMainHeightBefore()
    {
        var f = cam.AddComponent<CameraFollow>();
        // With Following off, the camera keeps the position the test gives it, and only
        // ControlHeightFollow changes Height.
        f.Following = false;
        Make<ControlHeightFollow>();
        Engine.Step();
        Assert.Equal(0.52f, f.Height);
        // Moving the camera to x 7 must switch Height from the main value 0.52 to 0.1 within half
        // a second.
        cam.transform.position = new Vector3(7, 0, -10);
        Engine.Run(0.5f);
        Assert.Equal(0.1f, f.Height);
    }

    [Fact]
    public void CamFade_FadesInFromBlackAndOutWithFadeDirOne()
    {
        var f = Make<CamFade>();
        // After half a second of fading in from black, the one drawn overlay has an alpha of about
        // 0.5, compared to one decimal place.
        Engine.Run(0.5f);
        Assert.Equal(0.5f, Engine.Drawn.Single().color.a, 1);
        Engine.Run(0.5f);
        Assert.Equal(0, f.alpha);
        f.fadeDir = 1;
        // With fadeDir 1, the alpha must climb from 0 to exactly 1 within 0.92 s.
        Engine.Run(0.92f);
        Assert.Equal(1, f.alpha);
    }

    [Fact]
    public void FadeByAnim_DrawsTheOverlayAtItsAlphaClamped()
    {
        var f = Make<FadeByAnim>();
        // An alpha of 3 must be drawn as 1 and an alpha of -1 as 0, so the drawn value is clamped
        // to the 0 to 1 range.
        f.alpha = 3;
        Engine.Step();
        Assert.Equal(1, Engine.Drawn.Single().color.a);
        f.alpha = -1;
        Engine.Step();
        Assert.Equal(0, Engine.Drawn.Single().color.a);
    }

    [Fact]
    public void Logo_DrawsItsTextureOverTheScreenBehindOtherGui()
    {
        var l = Make<Logo>();
        l.yourtexture = new Texture();
        Engine.Step();
        var d = Engine.Drawn.Single();
        // Width 800 is Screen.width's default, so the texture spans the screen, and depth 1000
        // puts it behind GUI drawn at lower depths.
        Assert.Same(l.yourtexture, d.image); Assert.Equal(800, d.rect.width); Assert.Equal(1000, d.depth);
    }

    [Fact]
    public void ResolutionChanger_KeepsTheSizeFullScreenStoresPrefsAndMeasuresFpsAfterTwoSeconds()
    {
        var r = Make<ResolutionChanger>();
        // At one second the fps is still -1, not yet measured, and the prefs hold the 800 by 480
        // size, "on" for fx and "High" for Graphic.
        Engine.Run(1);
        Assert.True(Screen.fullScreen); Assert.Equal(-1, r.finalFPS);
        Assert.Equal(800, PlayerPrefs.GetFloat("ResW")); Assert.Equal(480, PlayerPrefs.GetFloat("ResH"));
        Assert.Equal("on", PlayerPrefs.GetString("fx")); Assert.Equal("High", PlayerPrefs.GetString("Graphic"));
        // At 2.1 s, past the two-second mark, finalFPS must be 50.
        Engine.Run(1.1f);
        Assert.Equal(50, r.finalFPS);
    }

    [Fact]
    public void ResolutionChanger_ButtonLoadsTheAttentionLevelAfterOneAndAHalfSeconds()
    {
        var r = Make<ResolutionChanger>();
        r.StartCoroutine(r.Button());
        // The level must still be "Level" at 1.4 s and "00.Attention" at 1.6 s, which brackets the
        // 1.5 s wait; LoadLevel takes effect only at the end of a frame.
        Engine.Run(1.4f);
        Assert.Equal("Level", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("00.Attention", Application.loadedLevelName);
    }

    [Fact]
    public void ShakyZoom_JittersTheCameraSizeAroundItsStartSize()
    {
        cam.AddComponent<shakyZoom>();
        // In each of 200 frames the size must stay between 4 and 6, around its start size of 5,
        // and the last frame must differ from 5.
        for (int i = 0; i < 200; i++) { Engine.Step(); Assert.InRange(Size.orthographicSize, 4, 6); }
        Assert.NotEqual(5, Size.orthographicSize);
    }

    [Fact]
    public void ShakyRotateAndRotateCube_TurnTheirObjects()
    {
        var shaky = Make<ShakyRotate>();
        var cube = Make<RotateCube>();
        Engine.Run(1);
        Assert.NotEqual(0, shaky.transform.rotation.z);
        // For a turn about y, rotation.y is the sine of half the angle, so a value above 0.02
        // means the cube has turned more than about 2.3 degrees in one second.
        Assert.True(cube.transform.rotation.y > 0.02f);
    }

    [Fact]
    public void BilboardSprite_FacesTheCamerasForward()
    {
        var b = Make<bilboardSprite>();
        // Turning the camera 30 degrees about up takes its forward (0, 0, 1) to (sin 30, 0, cos
        // 30), so the sprite's forward.x must be 0.5 to three places.
        cam.transform.rotation = Quaternion.AngleAxis(30, Vector3.up);
        Engine.Step();
        Assert.Equal(0.5f, b.transform.forward.x, 3);
    }

    [Fact]
    public void LightShake_FlickersChildSpritesAndSparksOnBrightFlashes()
    {
        var l = Make<LightShake>();
        l.me = l.transform;
        // The sprite is added to the LightShake's own object; after two seconds its alpha must lie
        // between -0.3 and 0.6, and Playing must report "spark".
        var child = l.gameObject.AddComponent<SpriteRenderer>();
        Engine.Run(2);
        Assert.InRange(child.color.a, -0.3f, 0.6f);
        Assert.True(Playing("spark"));
    }

    [Fact]
    public void MakeBlackAndMakeColor_TintTheirSprites()
    {
        var black = Make<MakeBlack>().gameObject.AddComponent<SpriteRenderer>();
        var c = Make<MakeColor>();
        c.Red = 255; c.Blue = 51;
        var tint = c.gameObject.AddComponent<SpriteRenderer>();
        // The alpha of 0.5 is set before the first frame and must survive MakeBlack's tint, which
        // gives (0.1, 0, 0.01).
        black.color = new Color(1, 1, 1, 0.5f);
        Engine.Step();
        Assert.Equal(new Color(0.1f, 0, 0.01f, 0.5f), black.color);
        // Red 255 and Blue 51 are values from 0 to 255: 255 / 255 = 1 and 51 / 255 = 0.2, which
        // gives (1, 0, 0.2, 1).
        Assert.Equal(new Color(1, 0, 0.2f, 1), tint.color);
    }

    [Fact]
    public void GetColorSecondPerson_TintsChildrenButOmitsToTheNearestFloor2()
    {
        // Two floor2 floors are placed, green at x 1 and red at x 9, and the test expects the
        // green one to be taken as the nearest.
        foreach (var (x, c) in new[] { (1f, new Color(0, 1, 0)), (9f, new Color(1, 0, 0)) })
        {
            var floor = Go("Floor", x);
            floor.tag = "floor2";
            floor.AddComponent<SpriteRenderer>().color = c;
        }
        var g = Make<GetColorSecondPerson>();
        var body = Go("Body").AddComponent<SpriteRenderer>();
        var omit = Go("omit1").AddComponent<SpriteRenderer>();
        // The chained assignment parents both sprites to the GetColorSecondPerson object; Body
        // takes the green and keeps its own alpha of 0.5, while omit1 stays white.
        body.transform.parent = omit.transform.parent = g.transform;
        body.color = new Color(1, 1, 1, 0.5f);
        Engine.Step();
        Assert.Equal(new Color(0, 1, 0, 0.5f), body.color);
        Assert.Equal(Color.white, omit.color);
    }

    [Fact]
    public void HeadChanger_ShowsSinasHeadWhileEnabledAndAmadosAfter()
    {
        var h = Make<HeadChanger>();
        h.SinaHead = Go("Sina"); h.AmadoHead = Go("Amado"); h.AmadoEye = Go("Eye"); h.AmadoMouth = Go("Mouth");
        var sina = h.SinaHead.AddComponent<SpriteRenderer>();
        var amado = h.AmadoHead.AddComponent<SpriteRenderer>();
        Engine.Step();
        // While the behaviour is enabled, Sina's head alpha is expected to be 256, Amado's 0, and
        // Amado's eye hidden.
        Assert.Equal(256, sina.color.a); Assert.Equal(0, amado.color.a); Assert.False(h.AmadoEye.activeSelf);
        // No step follows, because setting enabled to false sends OnDisable at once when the
        // behaviour has woken and its object is active, so the swap to Amado's head is checked
        // immediately.
        h.enabled = false;
        Assert.Equal(0, sina.color.a); Assert.Equal(256, amado.color.a); Assert.True(h.AmadoMouth.activeSelf);
    }

    [Fact]
    public void TvChannels_LightCopiesTheCameraColourAndBothHideAtAlphaZero()
    {
        var t = Make<TvChannels>();
        t.TvLight = Go("Light"); t.TvScreen = Go("Screen"); t.CameraColor = Go("Color");
        var light = t.TvLight.AddComponent<SpriteRenderer>();
        var color = t.CameraColor.AddComponent<SpriteRenderer>();
        color.color = new Color(0.2f, 0.4f, 0.6f, 0.5f);
        Engine.Step();
        // The light takes the camera colour object's whole colour, alpha included, and the screen
        // stays shown.
        Assert.Equal(color.color, light.color); Assert.True(t.TvScreen.activeSelf);
        color.color = new Color(0, 0, 0, 0);
        // A colour with alpha 0 must deactivate both the light and the screen by the next frame.
        Engine.Step();
        Assert.False(t.TvLight.activeSelf); Assert.False(t.TvScreen.activeSelf);
    }

    [Fact]
    public void LineDraw_DrawsThroughMousePositionsWhileHeldAndClearsOnRelease()
    {
        var line = cam.AddComponent<LineDraw>();
        // Pressing at (1, 1) and then at (2, 1) must give three points after 0.34 s, the last one
        // at x 2.
        Press(1, 1); Engine.Step();
        Press(2, 1); Engine.Run(0.34f);
        var points = cam.GetComponent<LineRenderer>().points;
        Assert.Equal(3, points.Count);
        Assert.Equal(2, points[2].x, 3);
        // points is the same list object read earlier, so after the release and two frames the
        // renderer must have emptied that list rather than replaced it.
        Engine.Release(); Engine.Step(2);
        Assert.Empty(points);
    }

    [Fact]
    public void MoveAlongAndForgroundMove_FollowTheirObject()
    {
        var target = Go("Target", 0, 3);
        var along = Make<MoveAlong>();
        var fore = Make<ForgroundMove>(0, -2);
        // The chained assignment makes target the object both scripts follow; MoveAlong copies its
        // whole position (5, 3, 0), while ForgroundMove takes only x and keeps its own y of -2.
        along.ObjectToMoveWith = fore.Player = target;
        target.transform.position = new Vector3(5, 3, 0);
        Engine.Step();
        Assert.Equal(new Vector3(5, 3, 0), along.transform.position);
        Assert.Equal(new Vector3(5, -2, 0), fore.transform.position);
    }

    [Fact]
    public void BgMove_ScrollsBySpeedAndIsDestroyedBelow64()
    {
        var bg = Make<BgMove>(65);
        bg.speed = -1;
        // From x 65 at speed -1, half a second brings it to 64.5; 0.6 s more takes it below 64, to
        // 63.9, and Object's bool conversion then gives false for the destroyed object.
        Engine.Run(0.5f);
        Assert.Equal(64.5f, bg.transform.position.x, 3);
        Engine.Run(0.6f);
        Assert.False(bg);
    }

    [Fact]
    public void MoveBackAndForth_PatrolsBetweenItsLimitsOnlyOnceVisibleAndAtOneSpeed()
    {
        var m = Make<MoveBackAndForth>(20);
        m.gameObject.AddComponent<SpriteRenderer>();
        m.LeftLimit = 0; m.RightLimit = 2; m.Speed = 2;
        // At x 20 the object is out of view, so it must not move.
        Engine.Run(0.5f);
        Assert.Equal(20, m.transform.position.x);
        m.transform.position = new Vector3(1, 0, 0);
        // From x 1 at speed 2 it moves left to about 0 in half a second, then turns back toward 1
        // in the next half second.
        Engine.Run(0.5f);
        Assert.InRange(m.transform.position.x, -0.05f, 0.5f);
        Engine.Run(0.5f);
        Assert.InRange(m.transform.position.x, 0.5f, 1.1f);
        Reenter(m, new Vector3(20, 0, 0), new Vector3(1, 0, 0));
        float x = m.transform.position.x;
        Engine.Run(0.2f);
        // After leaving and re-entering view, 0.2 s must move it by exactly -0.4, which is speed 2
        // times 0.2, so re-entry must not change or add to its speed.
        Assert.Equal(-0.4f, m.transform.position.x - x, 3);
    }

    /// <summary>Takes the object out of view for a frame and brings it back.</summary>
    static void Reenter(Component m, Vector3 away, Vector3 back)
    {
        m.transform.position = away; Engine.Step();
        m.transform.position = back; Engine.Step();
    }

    [Fact]
    public void MoveUpDown_GoesDownToItsLimitThenUpAndKeepsItsSpeedBackInView()
    {
        var m = Make<MoveUpDown>();
        m.gameObject.AddComponent<SpriteRenderer>();
        m.DownLimit = -1; m.UpLimit = 1; m.DownSpeed = 5; m.UpSpeed = 5;
        Engine.Run(0.4f);
        // At DownSpeed 5 the path from 0 to DownLimit -1 takes 0.2 s, so at 0.4 s the object must
        // sit at -1.
        Assert.Equal(-1, m.transform.position.y, 3);
        Engine.Run(0.6f);
        // After 0.6 s more it must be at 0.45, on its way up.
        Assert.Equal(0.45f, m.transform.position.y, 3);
        Reenter(m, new Vector3(0, 20, 0), Vector3.zero);
        float y = m.transform.position.y;
        Engine.Run(0.2f);
        // After re-entering view, 0.2 s must move it by -0.5.
        Assert.Equal(-0.5f, m.transform.position.y - y, 3);
    }
}
