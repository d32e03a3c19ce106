/*
 * Covers a touch toggle that acts only on its first tap and a timed level change that runs on
 * scaled time.
 */
using UnityEngine;
using Xunit;

public class StartTests : Scene
{
    [Fact]
    public void ActiveDeactiveOnTouch_FirstTapSwitchesObjectsAndASecondChangesNothing()
    {
        // After the first tap, off is switched back on by hand. It is still on after the second
        // tap, which shows the component acts only once.
        var t = Touchable<ActiveDeactiveOnTouch>(2);
        GameObject on = Go("on"), off = Go("off");
        on.SetActive(false);
        t.ObjToActive1 = on;
        t.ObjToDeactive1 = off;
        Tap(2);
        Assert.True(on.activeSelf);
        Assert.False(off.activeSelf);
        off.SetActive(true);
        Tap(2);
        Assert.True(off.activeSelf);
    }

    [Fact]
    public void NextLevelAfterTime_LoadsOnlyAfterItsScaledTime()
    {
        var n = Make<NextLevelAfterTime>();
        n.TimeToGoNextLevel = 1;
        n.LevelToGo = "Next";
        // At timeScale 0.5, a 1-second wait takes 2 seconds of run time: nothing loads by 1.9 s,
        // and "Next" is loaded by 2.1 s.
        Time.timeScale = 0.5f;
        Engine.Run(1.9f);
        Assert.Equal("Level", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("Next", Application.loadedLevelName);
    }
}
