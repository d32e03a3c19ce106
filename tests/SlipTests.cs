/*
 * Covers three utility components in a fresh scene: a startup resolution and frame-rate readout, a
 * key that speeds up the game, and a driver for the camera zoom limit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class SlipTests : Scene
{
    /// <summary>
    /// Sixty steps let the smoothed FPS settle at 50, to the nearest unit. The screen is expected
    /// fullscreen at width 800, and the label reads Res:1280x720 and GraphicRam:512.
    /// </summary>
    [Fact]
    public void CheckOpenGl_SetsTheFirstResolutionFullScreenAndShowsTheSmoothedFrameRate()
    {
        var c = Make<CheckOpenGl>();
        Engine.Step(60);
        Assert.True(Screen.fullScreen);
        Assert.Equal(800, Screen.width);
        Assert.Equal(50, c.FPS, 0);
        Assert.StartsWith("Res:1280x720  GraphicRam:512  FPS:50.", Engine.Drawn.Single().text);
    }

    [Fact]
    public void ChangeGameSpeed_SpaceHeldRunsAtGameSpeedUntilReleasedAndChangeSpeedKeepsIt()
    {
        var g = Make<ChangeGameSpeed>();
        var a = g.gameObject.AddComponent<AudioSource>();
        g.GameSpeed = 3;
        // Holding Space for three steps sets both timeScale and the AudioSource pitch to GameSpeed
        // 3. Releasing it returns both to 1 after one step, and setting ChangeSpeed alone brings
        // timeScale back to 3.
        Engine.Key(KeyCode.Space, true); Engine.Step(3);
        Assert.Equal(3, Time.timeScale); Assert.Equal(3, a.pitch);
        Engine.Key(KeyCode.Space, false); Engine.Step();
        Assert.Equal(1, Time.timeScale); Assert.Equal(1, a.pitch);
        g.ChangeSpeed = true;
        Engine.Step();
        Assert.Equal(3, Time.timeScale);
    }

    [Fact]
    public void CamFollowControl_ZoomFollowsTheDistanceScaledByVarr2()
    {
        var follow = cam.AddComponent<CameraFollow>();
        follow.Following = false;
        var c = Make<CamFollowControl>();
        c.MainCam = cam;
        c.DestinationObj = Go("Door", 6);
        // With varr2 = 3, MaxZoom is the door's x distance from the camera divided by varr2: 6 / 3
        // = 2, 3 / 3 = 1 and 0 / 3 = 0. The last value is also logged as "0".
        c.varr2 = 3;
        Engine.Step();
        Assert.Equal(2, follow.MaxZoom);
        c.DestinationObj.transform.position = new Vector3(3, 0, 0);
        Engine.Step();
        Assert.Equal(1, follow.MaxZoom);
        c.DestinationObj.transform.position = Vector3.zero;
        Engine.Step();
        Assert.Equal(0, follow.MaxZoom);
        Assert.Equal("0", Engine.Logs.Last());
    }
}
