/*
 * Exercises touch, tap, hold and drag driven scene components by building objects through the
 * Scene base helpers, driving input with Press, Tap, Click and Release, advancing time with
 * Engine.Step and Engine.Run, and asserting on object activity, recorded animation names,
 * PlayerPrefs and log lines. Several tests depend on the order of input and time steps, since a
 * release, an extra tap or a pause between taps changes the outcome. The shared builders Cube and
 * Scan wire the common fields, so each test only changes what it checks.
 */
using UnityEngine;
using Xunit;

public class TouchTests : Scene
{
    [Fact]
    public void FlashLight_DarkRoomLocksWalkingUntilTheTorchIsOnAndAFaultyButtonDoesNothing()
    {
        var p = Player();
        var f = Torch(p);
        // All three flags are set at once by chained assignment; with the button faulty, the click
        // at (44, 442) must leave the torch off while the darkness still locks walking.
        f.UseTorchAbility = f.IsItDark = f.ButtonNotWorking = true;
        Click(44, 442);
        Assert.False(f.TorchIsOn); Assert.True(p.GetComponent<PointGo2>().DisableWalking); Assert.True(f.TorchDark.activeSelf);
        // Clearing the fault and clicking again turns the torch on, plays torchkey and frees
        // walking.
        f.ButtonNotWorking = false;
        Click(44, 442);
        Assert.True(Playing("torchkey")); Assert.False(p.GetComponent<PointGo2>().DisableWalking); Assert.True(f.TorchLight.activeSelf);
        // One Step after clearing IsItDark is enough to hide the Darkness object.
        f.IsItDark = false;
        Engine.Step();
        Assert.False(f.Darkness.activeSelf);
    }

    [Fact]
    public void IfTouchBoolean_IsTrueOnlyWhilePressed()
    {
        var b = Touchable<IfTouchBoolean>(1);
        Press(1, 0); Engine.Step();
        Assert.True(b.@bool);
        // The flag follows the press state, so it drops on the first step after release.
        Engine.Release(); Engine.Step();
        Assert.False(b.@bool);
    }

    [Fact]
    public void IfTouchWalkAndDisable_GivesWalkingBackAndRemovesTheObject()
    {
        var w = Make<IfTouchWalkAndDisable>();
        w.Player = Player();
        w.Player.GetComponent<PointGo2>().DisableWalking = true;
        w.WalkAndDestroy();
        Assert.False(w.Player.GetComponent<PointGo2>().DisableWalking);
        // Asserting false on the object relies on Unity's boolean conversion, which reports
        // destroyed objects as false; 0.6 seconds is long enough for the delayed removal.
        Engine.Run(0.6f);
        Assert.False(w);
    }

    [Fact]
    public void IfTouchPlayAnimation_PlaysByFacingAndSideOnlyOnceAnItemIsHeld()
    {
        var inventory = cam.AddComponent<Inventory>();
        var a = Touchable<IfTouchPlayAnimation>(1);
        var anim = a.gameObject.AddComponent<Animation>();
        a.Player = Player().transform;
        a.AnimName1 = "FromLeft"; a.AnimName2 = "FromRight";
        // With no inventory item, the tap and a full second produce no animation at all.
        Tap(0.8f); Engine.Run(1);
        Assert.Empty(anim.played);
        inventory.item.Add(Go("Stick"));
        Engine.Run(0.2f);
        // Holding an item is enough to play within 0.2 seconds without a new tap, and only
        // FromLeft plays, once.
        Assert.Equal("FromLeft", Assert.Single(anim.played));
    }

    [Fact]
    public void LabDoor_OpensWithinOneUnitAndClosesBeyond()
    {
        var d = Make<LabDoor>(3);
        var anim = d.gameObject.AddComponent<Animation>();
        d.Player = Go("Player");
        // The door at x 3 and the player at the origin are 3 units apart, so nothing plays; at 2.5
        // the gap is 0.5 and the door opens, and back at the origin it closes.
        Engine.Step(2);
        Assert.Empty(anim.played);
        d.Player.transform.position = new Vector3(2.5f, 0, 0);
        Engine.Step(2);
        d.Player.transform.position = Vector3.zero;
        Engine.Step(2);
        Assert.Equal(new[] { "LabDoorOpen", "LabDoorClose" }, anim.played);
    }

    /// <summary>
    /// Builds a HiddenCube at position 1 that needs three taps, unlocks item 7 and names its open
    /// and close animations.
    /// </summary>
    HiddenCube Cube()
    {
        var c = Touchable<HiddenCube>(1);
        c.gameObject.AddComponent<AudioSource>();
        c.gameObject.AddComponent<Animation>();
        c.Player = Player();
        c.MaxTaps = 3; c.itemnumber = 7; c.AnimName = "Open"; c.AnimEnd = "Close";
        return c;
    }

    [Fact]
    public void HiddenCube_QuickTapsUnlockTheItemPlayItsAnimationThenRemoveIt()
    {
        var c = Cube();
        // Three quick taps reach MaxTaps; item7 then holds 7 and walking stays locked, walking is
        // freed by about five seconds, and the cube is gone by seven.
        Tap(1); Tap(1); Tap(1);
        Engine.Run(1);
        Assert.True(Playing("secret")); Assert.Equal(7, PlayerPrefs.GetInt("item7"));
        Assert.True(c.Player.GetComponent<PointGo2>().DisableWalking);
        Engine.Run(4);
        Assert.False(c.Player.GetComponent<PointGo2>().DisableWalking);
        Assert.Equal(new[] { "Open", "Close" }, c.GetComponent<Animation>().played);
        Engine.Run(2);
        Assert.False(c);
    }

    [Fact]
    public void HiddenCube_ATapTooManyOrTooSlowCancels()
    {
        var c = Cube();
        // A fourth tap exceeds MaxTaps of 3 and resets Taps to zero; a 1.6 second gap between taps
        // also breaks the run, so item7 is never written.
        Tap(1); Tap(1); Tap(1); Tap(1);
        Engine.Run(1.5f);
        Assert.Equal(0, c.Taps);
        Tap(1); Engine.Run(1.6f); Tap(1); Tap(1);
        Engine.Run(1.5f);
        Assert.False(PlayerPrefs.HasKey("item7"));
    }

    [Fact]
    public void HiddenInDvds_ShowsThePictureOnlyWhenThePrefMatches()
    {
        // Only the component whose PrefValue equals the stored string activates its picture.
        PlayerPrefs.SetString("dvd", "seen");
        var right = Make<HiddenInDvds>();
        var wrong = Make<HiddenInDvds>();
        right.PrefName = wrong.PrefName = "dvd";
        right.PrefValue = "seen"; wrong.PrefValue = "other";
        right.PicObj = Off("Right"); wrong.PicObj = Off("Wrong");
        Engine.Step();
        Assert.True(right.PicObj.activeSelf); Assert.False(wrong.PicObj.activeSelf);
    }

    [Fact]
    public void SecretPc_AnUnlockedItemShowsAndATouchRevealsItButALockedOneStays()
    {
        // Only item 3 is stored, so a tap on the open computer moves its Pos from 1 to 2, while
        // the tap at 3 leaves the locked one at 0.
        PlayerPrefs.SetInt("item3", 3);
        var open = Touchable<SecretPc>(1);
        var locked = Touchable<SecretPc>(3);
        open.gameObject.AddComponent<Animator>(); locked.gameObject.AddComponent<Animator>();
        open.ItemNumber = 3; locked.ItemNumber = 4;
        Engine.Step();
        Assert.Equal(1, Pos(open));
        Tap(1); Tap(3);
        Assert.Equal(2, Pos(open)); Assert.Equal(0, Pos(locked));
    }

    /// <summary>
    /// Uses dynamic because both long-touch types expose the same field names without a shared
    /// type; the disabled IfTouchBoolean is the component the scan should enable by name.
    /// </summary>
    T Scan<T>() where T : Component
    {
        var t = Touchable<T>(1);
        t.gameObject.AddComponent<IfTouchBoolean>().enabled = false;
        dynamic d = t;
        d.Player = Player(1);
        d.Player.AddComponent<Animator>();
        d.MainCam = cam.GetComponent<Camera>();
        d.ObjeToActive = Off("Secret");
        d.Scanner = Go("Scanner");
        d.ComponentToActive = new[] { "IfTouchBoolean" };
        d.ComponentToDeactive = new string[0];
        return t;
    }

    [Fact]
    public void LongTouch_HoldingNearForMoreThanMaxSecondActivatesAndMovingOffResets()
    {
        var t = Scan<LongTouch>();
        // Holding for 2.5 seconds counts Second up to 3 and shows the scanner; pressing at x 3,
        // off the object, resets the count.
        Press(1, 0); Engine.Run(2.5f);
        Assert.Equal(3, t.Second); Assert.True(t.Scanner.activeSelf);
        Press(3, 0); Engine.Step();
        Assert.Equal(0, t.Second);
        // After a release and a second's pause, a 3.5 second hold activates the secret object and
        // enables IfTouchBoolean.
        Engine.Release(); Engine.Run(1); Press(1, 0); Engine.Run(3.5f);
        Assert.True(t.ObjeToActive.activeSelf); Assert.True(t.GetComponent<IfTouchBoolean>().enabled);
    }

    [Fact]
    public void LongTouchEp4_ScansWithAnimationAndAnEarlyReleaseResets()
    {
        var t = Scan<LongTouchEp4>();
        // While held, Pos of the player reads 110; an early release returns it to 0 and clears
        // Second, and a full hold ends at 108.
        Press(1, 0); Engine.Run(1);
        Assert.Equal(110, Pos(t.Player));
        Engine.Release(); Engine.Step();
        Assert.Equal(0, Pos(t.Player)); Assert.Equal(0, t.Second);
        Engine.Run(1); Press(1, 0); Engine.Run(3.5f);
        Assert.Equal(108, Pos(t.Player)); Assert.True(t.ObjeToActive.activeSelf);
    }

    [Fact]
    public void MouseDrag_MovesTheObjectWithTheMouseAndTimesTheHold()
    {
        var m = Make<MouseDrag>();
        m.Cam = cam.GetComponent<Camera>();
        // Holding at (1, 1) for half a second drags the object's y to 1 and counts Timer to 0.5,
        // and the release zeroes Timer.
        Press(1, 1); Engine.Run(0.5f);
        Assert.Equal(1, m.transform.position.y, 3);
        Assert.Equal(0.5f, m.Timer, 3);
        Engine.Release(); Engine.Step();
        Assert.Equal(0, m.Timer);
    }

    [Fact]
    public void DragFingerQTE_LogsOnlyAQuickLongSwipeAlongItsAxis()
    {
        Make<DragFingerQTE>();
        // Only this 200 px swipe with 20 px drift logs; the next drifts 150 px vertically and the
        // last covers only 100 px.
        Engine.Press(100, 200); Engine.Step(); Engine.Move(300, 220); Engine.Step(); Engine.Release(); Engine.Step();
        Engine.Press(100, 200); Engine.Step(); Engine.Move(300, 350); Engine.Step(); Engine.Release(); Engine.Step();
        Engine.Press(100, 200); Engine.Step(); Engine.Move(200, 200); Engine.Step(); Engine.Release(); Engine.Step();
        Assert.Equal("YESSSSS ==  2", Assert.Single(Engine.Logs));
    }

    [Fact]
    public void ColliderCheck_LogsWhileAStopperStaysInItsTrigger()
    {
        // The crate at 0.5 overlaps the trigger, but nothing logs until it carries the stopper
        // tag, after which each step logs once.
        Make<ColliderCheck>().gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        var other = Go("Crate", 0.5f);
        other.AddComponent<BoxCollider2D>();
        Engine.Step(3);
        Assert.Empty(Engine.Logs);
        other.tag = "stopper";
        Engine.Step(3);
        Assert.Equal(new[] { "check", "check", "check" }, Engine.Logs);
    }

    [Fact]
    public void MapRoad_TheUvLampShowsTheMapInstead()
    {
        var road = Make<MapRoad>();
        road.gameObject.AddComponent<SpriteRenderer>();
        road.Lamp = Make<LampKey>().gameObject;
        road.UvLamp = Make<LampKey>().gameObject;
        // Only the UV lamp's wait flag is set, which hides the road sprite and shows the map.
        road.UvLamp.GetComponent<LampKey>().wait = true;
        road.Map = Go("Map");
        road.Map.AddComponent<SpriteRenderer>().enabled = false;
        Engine.Step();
        Assert.False(road.GetComponent<SpriteRenderer>().enabled); Assert.True(road.Map.GetComponent<SpriteRenderer>().enabled);
    }

    [Fact]
    public void SinaPassUv_LampsSetTheMarksAlpha()
    {
        var s = Make<SinaPassUv>();
        var mark = s.gameObject.AddComponent<SpriteRenderer>();
        var lamp = Make<LampKey>();
        var uv = Make<LampKey>();
        s.Lamp = lamp.gameObject; s.UvLamp = uv.gameObject;
        // Alpha is 0.03 with neither lamp waiting, 0.3 with the normal lamp, and 0 once the UV
        // lamp also waits.
        Engine.Step();
        Assert.Equal(0.03f, mark.color.a);
        lamp.wait = true; Engine.Run(0.1f);
        Assert.Equal(0.3f, mark.color.a);
        uv.wait = true; Engine.Run(0.1f);
        Assert.Equal(0, mark.color.a);
    }
}
