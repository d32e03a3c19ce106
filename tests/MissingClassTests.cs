/*
 * Exercises gameplay components in the scene that Scene builds fresh for each test. Each test
 * wires objects with Make, Go, Touchable and Player, drives input with Tap or Click, and advances
 * time with Engine.Run or Engine.Step. It then asserts on active flags, Animator integers,
 * positions and the items Engine.Drawn reports. Tap takes world units and presses screen pixel 400
 * + 48·x, so Tap(2) presses (496, 240). Assertions sit between Run calls, so each stage of a walk,
 * fade or countdown is checked in order.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MissingClassTests : Scene
{
    /// <summary>
    /// Returns the text of the first drawn item whose kind is "Label", or null when no label was
    /// drawn; the dialogue and inventory tests read the on-screen line through it.
    /// </summary>
    static string Label() => Engine.Drawn.Where(d => d.kind == "Label").Select(d => d.text).FirstOrDefault();

    /// <summary>
    /// The player starts at x = 0 and the IfTouchShow target sits at x = 2, so tapping the target
    /// sets off a walk, and the picture should appear only once the walk ends.
    /// </summary>
    [Fact]
    public void PointGo2_TapWalksThePlayerThereAndIfTouchShowFiresOnArrival()
    {
        var p = Player();
        var s = Touchable<IfTouchShow>(2);
        s.Player = p;
        s.ObjToShow = Go("Picture");
        s.ObjToShow.SetActive(false);
        // Tap(2) presses pixel (496, 240), over the target's box collider, and releases one frame
        // later.
        Tap(2);
        // After one second the walk is still under way: AnimBool is true and the picture is still
        // hidden.
        Engine.Run(1);
        Assert.True(p.GetComponent<PointGo2>().AnimBool);
        Assert.False(s.ObjToShow.activeSelf);
        // By 2.2 seconds in total the player is at x = 2 to three decimals. FacingRight is false,
        // Movement is 0, the picture is shown and DisableWalking is set.
        Engine.Run(1.2f);
        Assert.Equal(2, p.transform.position.x, 3);
        Assert.False(p.GetComponent<PointGo2>().FacingRight);
        Assert.Equal(0, p.GetComponent<Animator>().GetInteger("Movement"));
        Assert.True(s.ObjToShow.activeSelf);
        Assert.True(p.GetComponent<PointGo2>().DisableWalking);
    }

    /// <summary>
    /// Checks that a leftward tap flips the sprite and that DisableWalking makes later taps move
    /// nothing.
    /// </summary>
    [Fact]
    public void PointGo2_FacesLeftWalkingLeftAndIgnoresTapsWhileDisabled()
    {
        var walker = Player().GetComponent<PointGo2>();
        // Tap(-1) presses pixel (352, 240), one unit left of the player.
        Tap(-1);
        Engine.Run(0.5f);
        // Half a second in, a leftward walk is expected to give FacingRight true, a negative
        // localScale.x and Movement 1.
        Assert.True(walker.FacingRight);
        Assert.True(walker.transform.localScale.x < 0);
        Assert.Equal(1, walker.GetComponent<Animator>().GetInteger("Movement"));
        // Recording x after DisableWalking is set lets the later assertion prove that a tap at x =
        // 3 and a full second move nothing, while MidAnimation is still expected true.
        walker.DisableWalking = true;
        float x = walker.transform.position.x;
        Tap(3);
        Engine.Run(1);
        Assert.Equal(x, walker.transform.position.x);
        Assert.True(walker.MidAnimation);
    }

    /// <summary>
    /// The stopper gets the dialogue's GameObject and prevents changes, so the first tap must leave
    /// "Hello" on screen. Once changes are allowed, each tap moves on one line.
    /// </summary>
    [Fact]
    public void Dialogue_DialogueStopperHoldsTheLineUntilAllowedAndTheEndFinishes()
    {
        var d = Make<Dialogue>();
        d.Lines = new[] { "Hello", "Bye" };
        var stopper = Make<DialogueStopper>();
        stopper.DialogueObj = d.gameObject;
        stopper.PreventChangeDialogue();
        // Tap(0) presses the screen centre, (400, 240).
        Tap(0);
        Assert.Equal("Hello", Label());
        stopper.AllowChangeDialogue();
        Tap(0);
        Assert.Equal("Bye", Label());
        // A tap after the last line sets Finished, and Label returns null because no label is
        // drawn any more.
        Tap(0);
        Assert.True(d.Finished);
        Assert.Null(Label());
    }

    /// <summary>
    /// The road at x = 2 starts with its renderer disabled, and a lamp key sits at x = -2. Touching
    /// the road first is expected to leave it in the scene. Touching the lamp reveals the road and
    /// swaps the map views, and a later touch on the road takes it into the inventory.
    /// </summary>
    [Fact]
    public void Objects_MapRoadMakesTheMapPickableAndATouchTakesItIntoTheInventory()
    {
        var inventory = cam.AddComponent<Inventory>();
        var p = Player();
        var lamp = Touchable<LampKey>(-2);
        var road = Touchable<MapRoad>(2);
        road.gameObject.AddComponent<SpriteRenderer>().enabled = false;
        road.gameObject.AddComponent<Objects>().Player = p;
        road.Lamp = lamp.gameObject;
        road.UvLamp = Make<LampKey>().gameObject;
        road.Map = Go("Map");
        road.Map.AddComponent<SpriteRenderer>();
        road.CameraMap = Go("CameraMap");
        road.CameraMap.SetActive(false);
        // With the lamp not yet touched, a road tap and three seconds leave the road active, so it
        // has not been picked up.
        Tap(2);
        Engine.Run(3);
        Assert.True(road.gameObject.activeSelf);
        // Tapping the lamp at pixel (304, 240) is expected within 1.2 s to set its wait flag, turn
        // the road renderer on, turn the Map renderer off and activate CameraMap.
        Tap(-2);
        Engine.Run(1.2f);
        Assert.True(lamp.wait);
        Assert.True(road.GetComponent<SpriteRenderer>().enabled);
        Assert.False(road.Map.GetComponent<SpriteRenderer>().enabled);
        Assert.True(road.CameraMap.activeSelf);
        // Five seconds are left for the walk back. After them the road is the single inventory
        // item, it is inactive in the scene and its name is drawn as a label.
        Tap(2);
        Engine.Run(5);
        Assert.Equal(road.gameObject, inventory.item.Single());
        Assert.False(road.gameObject.activeSelf);
        Assert.Equal("MapRoad", Label());
    }

    /// <summary>
    /// Click coordinates count up from the bottom of the 800x480 reference screen. Click(756, 44)
    /// presses pixel (756, 436) and Click(44, 442) presses (44, 38).
    /// </summary>
    [Fact]
    public void TouchPauseMenu_StopsTimeAndFlashLightsButtonIsDeadWhilePaused()
    {
        var torch = Torch(Player());
        var menu = cam.GetComponent<TouchPauseMenu>();
        torch.UseTorchAbility = true;
        // The first click on (756, 44) pauses the game: isPaused is set and timeScale drops to 0.
        Click(756, 44);
        Assert.True(menu.isPaused);
        Assert.Equal(0, Time.timeScale);
        // While the game is paused, the torch button click must leave the torch off.
        Click(44, 442);
        Assert.False(torch.TorchIsOn);
        // Clicking the same spot again unpauses and restores timeScale to 1. Only then does the
        // torch button light the torch and activate TorchLight.
        Click(756, 44);
        Assert.Equal(1, Time.timeScale);
        Click(44, 442);
        Assert.True(torch.TorchIsOn);
        Assert.True(torch.TorchLight.activeSelf);
        // The player is still at x = 0 after a second, so neither button click sent the player
        // walking.
        Engine.Run(1);
        Assert.Equal(0, torch.transform.position.x);
    }

    /// <summary>
    /// Kh stands at x = 3 with its own PointGo2. The trigger zone at x = -6 holds references to
    /// both Kh and the player.
    /// </summary>
    [Fact]
    public void KhMove_ButtonHandsControlToKhAndChangePlayerDisableTakesItBack()
    {
        var p = Player();
        p.AddComponent<BoxCollider2D>();
        var follow = cam.AddComponent<CameraFollow>();
        follow.target = p.transform;
        var kh = Go("Kh", 3);
        kh.AddComponent<PointGo2>().MainCamera = cam;
        var move = kh.AddComponent<KhMove>();
        move.Player = p;
        move.ChangeAbility = true;
        var zone = Touchable<ChangePlayerDisable>(-6);
        zone.GetComponent<BoxCollider2D>().isTrigger = true;
        zone.Kh = kh;
        zone.Player = p.transform;
        // After one step, Kh's walking is expected to be disabled while the player has control.
        Engine.Step();
        Assert.True(kh.GetComponent<PointGo2>().DisableWalking);
        // Click(122, 442) presses pixel (122, 38). On the next step, control and the camera target
        // pass to Kh, and the player's walking is disabled.
        Click(122, 442);
        Engine.Step();
        Assert.True(move.MainPlayerIsKh);
        Assert.Equal(kh.transform, follow.target);
        Assert.True(p.GetComponent<PointGo2>().DisableWalking);
        // Moving the player into the zone at (-6, -0.2) and stepping two frames clears
        // ChangeAbility and hands the camera and walking back to the player.
        p.transform.position = new Vector3(-6, -0.2f, 0);
        Engine.Step(2);
        Assert.False(move.ChangeAbility);
        Assert.Equal(p.transform, follow.target);
        Assert.False(p.GetComponent<PointGo2>().DisableWalking);
        // Moving the player away to (0, -2) restores ChangeAbility after one step.
        p.transform.position = new Vector3(0, -2, 0);
        Engine.Step();
        Assert.True(move.ChangeAbility);
    }

    /// <summary>
    /// CheckCount is 2 and both CheckListers point at the home object. The first is switched off by
    /// deactivating its GameObject and the second by disabling the component. Exit stays hidden
    /// after the first and becomes active only after both.
    /// </summary>
    [Fact]
    public void OutOfHome_OpensOnceCheckListerItemsAllCount()
    {
        var home = Make<OutOfHome>();
        home.CheckCount = 2;
        home.ObjToActive = Go("Exit");
        home.ObjToActive.SetActive(false);
        var first = Make<CheckLister>();
        var second = Make<CheckLister>();
        first.OutChecker = second.OutChecker = home.gameObject;
        // This step lets both CheckListers run a frame while still enabled, before either is
        // switched off.
        Engine.Step();
        first.gameObject.SetActive(false);
        Engine.Step();
        Assert.False(home.ObjToActive.activeSelf);
        second.enabled = false;
        Engine.Step();
        Assert.True(home.ObjToActive.activeSelf);
    }

    /// <summary>
    /// Builds a GuardFloor2 at x = 3 with a player, a hidden Cinema and a Brick. Its countdown of
    /// the given seconds runs on a separate object that carries a Text for the display.
    /// </summary>
    GuardFloor2 Guard(int seconds)
    {
        var timer = Make<AlisterCounter>();
        timer.gameObject.AddComponent<Text>();
        timer.Seconds = seconds;
        var guard = Make<GuardFloor2>(3);
        guard.gameObject.AddComponent<Animator>();
        guard.Player = Player();
        guard.Cinema = Go("Cinema");
        guard.Cinema.SetActive(false);
        guard.Timer = timer.gameObject;
        guard.Brick = Go("Brick");
        guard.Speed = 1;
        return guard;
    }

    [Fact]
    public void AlisterCounter_CountsDownAndGuardFloor2ChasesOnceTheBrickGoesInTime()
    {
        var guard = Guard(5);
        // After 1.1 s of a 5-second countdown, the text reads "00:04".
        Engine.Run(1.1f);
        Assert.Equal("00:04", guard.Timer.GetComponent<Text>().text);
        // With time left, destroying the brick locks the player's walking within half a second.
        // Two seconds later the Cinema shows and the guard's Position is 5.
        Object.Destroy(guard.Brick);
        Engine.Run(0.5f);
        Assert.True(guard.Player.GetComponent<PointGo2>().DisableWalking);
        Engine.Run(2);
        Assert.True(guard.Cinema.activeSelf);
        Assert.Equal(5, guard.GetComponent<Animator>().GetInteger("Position"));
    }

    [Fact]
    public void AlisterCounter_OnceTimeIsUpTheGuardNoLongerChases()
    {
        var guard = Guard(1);
        // With one second on the timer, 1.1 s sets TimeFinished and shows "00:00". A brick
        // destroyed after that leaves the player free to walk and the guard at its starting x = 3.
        Engine.Run(1.1f);
        Assert.True(guard.Timer.GetComponent<AlisterCounter>().TimeFinished);
        Assert.Equal("00:00", guard.Timer.GetComponent<Text>().text);
        Object.Destroy(guard.Brick);
        Engine.Run(1);
        Assert.False(guard.Player.GetComponent<PointGo2>().DisableWalking);
        Assert.Equal(3, guard.transform.position.x);
    }

    /// <summary>
    /// The pass is "42", and ScreenPanel shows the digits entered so far, which the test reads
    /// after the next step.
    /// </summary>
    [Fact]
    public void Password_ScreenPanelShowsTheEntryAWrongCodeClearsAndTheRightOneOpens()
    {
        var pass = Make<Password>();
        pass.Pass = "42";
        pass.ObjToActive = Go("Safe");
        pass.ObjToActive.SetActive(false);
        var panel = Make<ScreenPanel>();
        panel.gameObject.AddComponent<Text>();
        panel.PassChecker = pass.gameObject;
        pass.AddNumber(4);
        Engine.Step();
        Assert.Equal("4", panel.GetComponent<Text>().text);
        // Entering 3 after 4 gives "43", a wrong two-digit entry, so the display is cleared and
        // the safe stays inactive.
        pass.AddNumber(3);
        Engine.Step();
        Assert.Equal("", panel.GetComponent<Text>().text);
        Assert.False(pass.ObjToActive.activeSelf);
        // Entering 4 then 2 opens the safe at once, with no step between the calls and the
        // assertion.
        pass.AddNumber(4);
        pass.AddNumber(2);
        Assert.True(pass.ObjToActive.activeSelf);
    }

    /// <summary>
    /// The door's FadeOutGoLevel starts disabled, and a tap with two seconds of waiting does not
    /// enable it while obj1 still exists.
    /// </summary>
    [Fact]
    public void FadeOutGoLevel_IfTouchDoorGoLevelFadesAndLoadsOnceItsObjectsAreGone()
    {
        var door = Touchable<IfTouchDoorGoLevel>(1);
        door.Player = Player();
        door.obj1 = Go("Key");
        var fade = door.gameObject.AddComponent<FadeOutGoLevel>();
        fade.enabled = false;
        fade.LevelToGo = "Street";
        Tap(1);
        Engine.Run(2);
        Assert.False(fade.enabled);
        // Once obj1 is destroyed, the fade is enabled within 0.6 s. The level is still "Level",
        // the name Scene resets to, and the single drawn item is already more than 30% opaque.
        // After 0.6 s more, "Street" is loaded.
        Object.Destroy(door.obj1);
        Engine.Run(0.6f);
        Assert.True(fade.enabled);
        Assert.Equal("Level", Application.loadedLevelName);
        Assert.True(Engine.Drawn.Single().color.a > 0.3f);
        Engine.Run(0.6f);
        Assert.Equal("Street", Application.loadedLevelName);
    }
}
