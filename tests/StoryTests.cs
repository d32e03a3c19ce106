/*
 * Drives the cutscene, guard and enemy components through the Scene helpers. Local builders wire
 * each component to a player, the main camera and objects to switch on or off before any time
 * passes. Hud adds the inventory, pause menu, Type and CameraFollow to the camera, so that hiding
 * and restoring the HUD can be checked. Most assertions read the Animator "Position" integer
 * through Pos, active flags and PointGo2.DisableWalking, with checks between Run calls so that
 * each stage of a cutscene or chase is seen in order.
 */
using UnityEngine;
using Xunit;

public class StoryTests : Scene
{
    /// <summary>
    /// Adds the HUD components to the camera, points CameraFollow at the player and hands back the
    /// same player.
    /// </summary>
    GameObject Hud(GameObject player)
    {
        cam.AddComponent<Inventory>();
        cam.AddComponent<TouchPauseMenu>();
        cam.AddComponent<Type>();
        cam.AddComponent<CameraFollow>().target = player.transform;
        return player;
    }

    /// <summary>
    /// Places the controller at x = 2 with a disabled Dialogue, the player at playerX, the cinema
    /// objects off and a PlayerCinema point at (5, 1). AnimPosNumber 4 is the Position the
    /// controller's animator is expected to show.
    /// </summary>
    CinematicCTRL Cinematic(float playerX)
    {
        var c = Make<CinematicCTRL>(2);
        c.gameObject.AddComponent<Animator>();
        c.gameObject.AddComponent<Dialogue>().enabled = false;
        c.Player = Hud(Player(playerX));
        c.MainCamera = cam;
        c.CinemaObjects = Off("Cinema");
        c.PlayerCinema = Go("PlayerCinema", 5, 1);
        c.AnimPosNumber = 4;
        return c;
    }

    [Fact]
    public void CinematicCTRL_LetsStartRunsTheCutsceneAndTheDialogueEndRestoresAndDeactivates()
    {
        var c = Cinematic(3);
        // One step alone leaves the cinema objects off.
        Engine.Step();
        Assert.False(c.CinemaObjects.activeSelf);
        // Setting LetsStart starts the cutscene within 0.1 s. The cinema objects come on, Position
        // is 4, the main camera is disabled and the player is moved to y = -100.
        c.LetsStart = true;
        Engine.Run(0.1f);
        Assert.True(c.CinemaObjects.activeSelf); Assert.Equal(4, Pos(c));
        Assert.False(cam.GetComponent<Camera>().enabled); Assert.Equal(-100, c.Player.transform.position.y);
        // Only now is the dialogue filled and enabled. Ending it with a tap moves the player to
        // PlayerCinema (5, 1, 0), re-enables the camera, hides the cinema objects and frees
        // walking. After 1.6 s more the controller object is deactivated.
        c.GetComponent<Dialogue>().Lines = new[] { "Hi" };
        c.GetComponent<Dialogue>().enabled = true;
        Tap(0); Engine.Run(0.7f);
        Assert.Equal(new Vector3(5, 1, 0), c.Player.transform.position);
        Assert.True(cam.GetComponent<Camera>().enabled); Assert.False(c.CinemaObjects.activeSelf);
        Assert.False(c.Player.GetComponent<PointGo2>().DisableWalking);
        Engine.Run(1.6f);
        Assert.False(c.gameObject.activeSelf);
    }

    [Fact]
    public void CinematicCTRL_StartsWhenThePlayerCrossesItsXFromItsSide()
    {
        // With ComeFromLeft set, the player at x = 1 is left of the controller at x = 2. Moving
        // the player to x = 3 crosses that x and starts the cutscene, which also disables walking.
        var c = Cinematic(1);
        c.ComeFromLeft = true;
        Engine.Run(0.1f);
        Assert.False(c.CinemaObjects.activeSelf);
        c.Player.transform.position = new Vector3(3, 0, 0);
        Engine.Run(0.1f);
        Assert.True(c.CinemaObjects.activeSelf);
        Assert.True(c.Player.GetComponent<PointGo2>().DisableWalking);
    }

    /// <summary>
    /// Builds a CinematicCtrlSimple whose player starts locked with cutanim 3 and the main camera
    /// off. It adds a separate CinemaCam, one object to activate and one to deactivate, and sets
    /// HidePlayer.
    /// </summary>
    CinematicCtrlSimple Simple()
    {
        var c = Make<CinematicCtrlSimple>();
        c.Player = Hud(Player());
        c.Player.GetComponent<PointGo2>().DisableWalking = true;
        c.Player.GetComponent<PointGo2>().cutanim = 3;
        c.MainCamera = cam.GetComponent<Camera>();
        c.MainCamera.enabled = false;
        c.CinemaCam = Go("CinemaCam");
        c.CinemaCam.AddComponent<Camera>();
        c.ObjToActive = new[] { Off("On") };
        c.ObjToDeactive = new[] { Go("Off") };
        c.HidePlayer = true;
        return c;
    }

    [Fact]
    public void CinematicCtrlSimple_AfterTheDialogueFadesAndGivesBackCameraHudAndWalking()
    {
        var c = Simple();
        c.gameObject.AddComponent<Dialogue>().Lines = new[] { "Hi" };
        Engine.Run(2);
        Assert.True(c.CinemaCam.GetComponent<Camera>().enabled);
        // After 2 s the cinema camera is on, and the "Hi" label has a lower depth than the
        // texture, which in Unity's GUI draws the label on top.
        Assert.True(Engine.Drawn.Find(d => d.text == "Hi").depth < Engine.Drawn.Find(d => d.kind == "Texture").depth);
        // After the dialogue ends and 2 s pass, the main camera, walking and cutanim 0 are back,
        // the listed objects are switched and the player is at y = 3. Another 2 s deactivate the
        // controller.
        Tap(0); Engine.Run(2);
        Assert.False(c.CinemaCam.GetComponent<Camera>().enabled); Assert.True(c.MainCamera.enabled);
        Assert.False(c.Player.GetComponent<PointGo2>().DisableWalking); Assert.Equal(0, c.Player.GetComponent<PointGo2>().cutanim);
        Assert.Equal(3, c.Player.transform.position.y);
        Assert.True(c.ObjToActive[0].activeSelf); Assert.False(c.ObjToDeactive[0].activeSelf);
        Engine.Run(2);
        Assert.False(c.gameObject.activeSelf);
    }

    [Fact]
    public void CinematicCtrlSimple_EndByEventEndsWithoutADialogue()
    {
        var c = Simple();
        // The first drawn item starts fully opaque. EndByEvent then finishes within 2 s with no
        // Dialogue on the object, re-enabling the main camera and showing the inventory.
        Engine.Step();
        Assert.Equal(1, Engine.Drawn[0].color.a);
        c.EndByEvent();
        Engine.Run(2);
        Assert.True(cam.GetComponent<Camera>().enabled); Assert.True(cam.GetComponent<Inventory>().Showing);
    }

    [Fact]
    public void DisableEnableForCinemaCamera_LocksWalkingAndHidesTheHudWhileActive()
    {
        // The component is deactivated before it is wired, so activating it afterwards is what
        // locks walking, disables the pause menu and leaves nothing drawn, not even the Type text.
        // Deactivating it undoes each of these.
        var d = Make<DisableEnableForCinemaCamera>();
        d.gameObject.SetActive(false);
        d.Player = Hud(Player());
        d.MainCam = cam;
        cam.GetComponent<Type>().TextToShow = "Find Sina";
        d.gameObject.SetActive(true);
        Engine.Step();
        Assert.True(d.Player.GetComponent<PointGo2>().DisableWalking); Assert.False(cam.GetComponent<TouchPauseMenu>().enabled);
        Assert.Empty(Engine.Drawn);
        d.gameObject.SetActive(false);
        Engine.Step();
        Assert.False(d.Player.GetComponent<PointGo2>().DisableWalking); Assert.True(cam.GetComponent<Inventory>().Showing);
        Assert.Contains(Engine.Drawn, i => i.text == "Find Sina");
    }

    ControlMainCameraAndPlayer Control()
    {
        // The touchable sits at (1, -0.9) beside a player at x = 1. Speed 0.2 and a MaxZoom of 5
        // set the zoom, and AudioName is empty.
        var c = Touchable<ControlMainCameraAndPlayer>(1, -0.9f);
        c.Player = Hud(Player(1));
        c.MainCamera = cam;
        c.speed = 0.2f;
        c.AudioName = "";
        c.ObjToActive = Off("Clue");
        cam.GetComponent<CameraFollow>().MaxZoom = 5;
        return c;
    }

    [Fact]
    public void ControlMainCameraAndPlayer_ZoomsInOnATouchAndGivesControlBackAfterItsTimer()
    {
        var c = Control();
        // One second after the tap, the orthographic size is below 1.2, the camera has moved below
        // y = -0.9, following is off and the clue is on. Three seconds later following resumes
        // with walking still locked. Two seconds after that, walking and an Animator speed of 1
        // are back.
        Tap(1, -0.9f); Engine.Run(1);
        Assert.True(cam.GetComponent<Camera>().orthographicSize < 1.2f); Assert.True(cam.transform.position.y < -0.9f);
        Assert.False(cam.GetComponent<CameraFollow>().Following); Assert.True(c.ObjToActive.activeSelf);
        Engine.Run(3);
        Assert.True(cam.GetComponent<CameraFollow>().Following); Assert.True(c.Player.GetComponent<PointGo2>().DisableWalking);
        Engine.Run(2);
        Assert.False(c.Player.GetComponent<PointGo2>().DisableWalking); Assert.Equal(1, c.Player.GetComponent<Animator>().speed);
    }

    [Fact]
    public void ControlMainCameraAndPlayer_ACameraLevelWithTheObjectStillEndsTheZoom()
    {
        var c = Control();
        // Moving the object to y = 0, level with the camera, still ends the zoom and frees walking
        // within six seconds.
        c.transform.position = new Vector3(1, 0, 0);
        Tap(1); Engine.Run(6);
        Assert.False(c.Player.GetComponent<PointGo2>().DisableWalking);
    }

    [Fact]
    public void ControlMainCameraAndPlayer_WithEndByDialogWaitsForTheDialogue()
    {
        var c = Control();
        // With EndByDialog set, the timer alone does not end it: after six seconds following is
        // still off and the clue still hidden while PreventChange holds the line. Clearing
        // PreventChange and tapping ends the dialogue, and within 2.2 s walking is free and the
        // clue is shown.
        c.EndByDialog = true;
        var d = c.gameObject.AddComponent<Dialogue>();
        d.Lines = new[] { "Look" };
        d.PreventChange = true;
        Tap(1, -0.9f); Engine.Run(6);
        Assert.False(cam.GetComponent<CameraFollow>().Following); Assert.False(c.ObjToActive.activeSelf);
        d.PreventChange = false;
        Tap(0); Engine.Run(2.2f);
        Assert.False(c.Player.GetComponent<PointGo2>().DisableWalking); Assert.True(c.ObjToActive.activeSelf);
    }

    [Fact]
    public void DisableCameras_RemovesFirstCameraAndPlaysTheSecondCamera()
    {
        var d = Make<DisableCameras>();
        d.gameObject.SetActive(false);
        d.Cam1 = Go("Cam1");
        d.Cam1.AddComponent<FirstCamera>();
        d.Cam2 = Go("Cam2");
        d.Cam2.AddComponent<Animation>();
        // Activating DisableCameras after wiring removes Cam1's FirstCamera within one step and
        // plays the "SecurityCamera2-2" clip on Cam2.
        d.gameObject.SetActive(true);
        Engine.Step();
        Assert.Null(d.Cam1.GetComponent<FirstCamera>());
        Assert.Equal("SecurityCamera2-2", d.Cam2.GetComponent<Animation>().played[0]);
    }

    /// <summary>
    /// Builds a FirstCamera with the player at x = 1, the obelisk at x = 2, the police at x = -5
    /// and the cinema off.
    /// </summary>
    FirstCamera First()
    {
        var f = Make<FirstCamera>();
        f.Player = Player(1);
        f.Obelisk = Go("Obelisk", 2);
        f.Police1 = Go("Police", -5);
        f.Cinema = Off("Cinema");
        return f;
    }

    [Fact]
    public void FirstCamera_StartsTheCutsceneWhenThePlayerWalksByTheObelisk()
    {
        var f = First();
        // Standing at x = 1 does not start the cutscene. After a tap at x = 3, within 0.3 s the
        // cinema is on, the player's Position is 102 and its x and localScale.x are set to the
        // listed values.
        Engine.Run(0.3f);
        Assert.False(f.Cinema.activeSelf);
        Tap(3); Engine.Run(0.3f);
        Assert.True(f.Cinema.activeSelf); Assert.Equal(102, Pos(f.Player));
        Assert.Equal(-4.966f, f.Player.transform.position.x); Assert.Equal(-0.09530669f, f.Player.transform.localScale.x);
    }

    [Fact]
    public void FirstCamera_NeverPlaysOnceTheObeliskIsGoneOrThePoliceIsAway()
    {
        var f = First();
        // With the police at the origin instead of x = -5, the cinema stays off. It also stays off
        // once CheckVase is set and the obelisk is destroyed.
        f.Police1.transform.position = Vector3.zero;
        Tap(3); Engine.Run(0.5f);
        Assert.False(f.Cinema.activeSelf);
        f.CheckVase = true;
        Object.Destroy(f.Obelisk);
        Tap(2); Engine.Run(0.5f);
        Assert.False(f.Cinema.activeSelf);
    }

    [Fact]
    public void WeSeeYou_TheFallenVaseStartsTheGuardsCutsceneOrCinema2WithoutAGuard()
    {
        // Two WeSeeYou share one player and one vase. w has a guard and a Cinema, and v has no
        // guard and a Cinema2. The vase's EndAnimBool starts both, putting the player at x =
        // -25.23 with Position 102.
        var w = Make<WeSeeYou>();
        var v = Make<WeSeeYou>();
        w.Player = v.Player = Player();
        w.Vase = v.Vase = Make<IfTouchPlayAnimation>().gameObject;
        w.CheckVase = v.CheckVase = true;
        w.Guard = Go("Guard");
        w.Cinema = Off("Cinema"); v.Cinema2 = Off("Cinema2");
        Engine.Run(0.5f);
        Assert.False(w.Cinema.activeSelf);
        w.Vase.GetComponent<IfTouchPlayAnimation>().EndAnimBool = true;
        Engine.Run(0.3f);
        Assert.True(w.Cinema.activeSelf); Assert.True(v.Cinema2.activeSelf);
        Assert.Equal(-25.23f, w.Player.transform.position.x); Assert.Equal(102, Pos(w.Player));
    }

    /// <summary>
    /// full decides which basket exists. True leaves Basket null with BasketFull active, and false
    /// gives a Basket with BasketFull hidden. Both Dialogues start disabled.
    /// </summary>
    Guard1 Guard(bool full)
    {
        var g = Make<Guard1>(2);
        g.gameObject.AddComponent<Animator>();
        var d = g.gameObject.AddComponent<Dialogue>();
        d.Lines = new[] { "Stop" };
        d.enabled = false;
        g.Player = Player();
        g.Body = Make<Dialogue>().gameObject;
        g.Body.GetComponent<Dialogue>().enabled = false;
        g.Basket = full ? null : Go("Basket");
        g.BasketFull = full ? Go("BasketFull") : Off("BasketFull");
        return g;
    }

    [Fact]
    public void Guard1_SpeaksWhileTheBasketIsThereThenLetsThePlayerWalk()
    {
        // While the basket is present, the guard's own dialogue runs, walking is locked and
        // Position is 1. A tap through the "Stop" line frees walking and returns Position to 0.
        var g = Guard(false);
        Engine.Run(0.2f);
        Assert.True(g.GetComponent<Dialogue>().enabled); Assert.False(g.Body.GetComponent<Dialogue>().enabled);
        Assert.True(g.Player.GetComponent<PointGo2>().DisableWalking); Assert.Equal(1, Pos(g));
        Tap(0); Engine.Run(0.3f);
        Assert.False(g.Player.GetComponent<PointGo2>().DisableWalking); Assert.Equal(0, Pos(g));
    }

    [Fact]
    public void Guard1_WithTheFullBasketBodySpeaks()
    {
        // With only the full basket, the Body dialogue runs instead of the guard's.
        var g = Guard(true);
        Engine.Run(0.2f);
        Assert.False(g.GetComponent<Dialogue>().enabled); Assert.True(g.Body.GetComponent<Dialogue>().enabled);
    }

    [Fact]
    public void GuardFloor1_PatrolsThenChasesAfterTheVaseAndTakesTheLastItem()
    {
        // The guard starts at x = -5 with WalkSpeed 2, so one second takes it to about -7 with
        // Position 4. The vase's EndAnimBool switches it to Position 3 and past -7.5. After 1 s
        // more the cinema shows and only Key is left of the two items. After 0.6 s the object is
        // destroyed, and Unity's bool conversion of the guard reads false.
        var g = Make<GuardFloor1>(-5);
        g.gameObject.AddComponent<Animator>();
        g.WalkSpeed = 2;
        g.Vase = Make<IfTouchPlayAnimation>().gameObject;
        g.Player = Go("Player", -10);
        g.Cinema = Off("Catch");
        g.Cam = cam;
        var items = cam.AddComponent<Inventory>().item;
        items.AddRange(new[] { Go("Key"), Go("Map") });
        Engine.Run(1);
        Assert.Equal(-7, g.transform.position.x, 1); Assert.Equal(4, Pos(g));
        g.Vase.GetComponent<IfTouchPlayAnimation>().EndAnimBool = true;
        Engine.Run(0.5f);
        Assert.Equal(3, Pos(g)); Assert.True(g.transform.position.x < -7.5f);
        Engine.Run(1);
        Assert.True(g.Cinema.activeSelf); Assert.Equal("Key", Assert.Single(items).name);
        Engine.Run(0.6f);
        Assert.False(g);
    }

    JinEnemy Jin()
    {
        // Builds a JinEnemy at x = 3 with four touchable parts from y = 1 down to -2, parented to
        // it. After half a second Position is 999, and the builder then sets Position to 1.
        var j = Make<JinEnemy>(3);
        j.gameObject.AddComponent<Animator>();
        j.Player = Player();
        j.WalkSpeed = 1; j.StopX = 0.5f; j.DistanceToStart = 4;
        j.Head = Touchable<IfTouchBoolean>(3, 1).gameObject;
        j.Body = Touchable<IfTouchBoolean>(3, 0).gameObject;
        j.FootR = Touchable<IfTouchBoolean>(3, -1).gameObject;
        j.FootL = Touchable<IfTouchBoolean>(3, -2).gameObject;
        foreach (var part in new[] { j.Head, j.Body, j.FootR, j.FootL }) part.transform.parent = j.transform;
        Engine.Run(0.5f);
        Assert.Equal(999, Pos(j));
        j.GetComponent<Animator>().SetInteger("Position", 1);
        return j;
    }

    [Fact]
    public void JinEnemy_ATouchOnTheHeadKillsIt()
    {
        var j = Jin();
        Engine.Run(0.5f);
        // Pressing at the enemy's current x and y = 1 lands on the Head collider. Position becomes
        // 102 within 0.1 s, and the object is destroyed 2 s later.
        Press(j.transform.position.x, 1); Engine.Step();
        Engine.Run(0.1f);
        Assert.Equal(102, Pos(j));
        Engine.Run(2);
        Assert.False(j);
    }

    [Fact]
    public void JinEnemy_ReachingThePlayerCatchesHim()
    {
        // Left alone for 3 s, the enemy's Position becomes 2 and the player's Movement becomes 99.
        var j = Jin();
        Engine.Run(3);
        Assert.Equal(2, Pos(j)); Assert.Equal(99, j.Player.GetComponent<Animator>().GetInteger("Movement"));
    }

    KhEnemy Kh()
    {
        // The enemy starts at (3, 2), about 3.6 units from the player at the origin. Its speed is
        // fixed at 2, it activates within 5 units and attacks within 1.
        var k = Touchable<KhEnemy>(3, 2);
        k.gameObject.AddComponent<Animator>();
        k.Player = Player().transform;
        k.MinSpeed = k.MaxSpeed = 2; k.DistncToActiv = 5; k.DistncToAtack = 1;
        return k;
    }

    [Fact]
    public void KhEnemy_FliesAtThePlayerAndAttacksNear()
    {
        var k = Kh();
        // Two seconds at speed 2 are enough for Position 1 and a Touchpad value of 99 on the
        // player.
        Engine.Run(2);
        Assert.Equal(1, Pos(k)); Assert.Equal(99, k.Player.GetComponent<Animator>().GetInteger("Touchpad"));
    }

    [Fact]
    public void KhEnemy_ATouchKillsIt()
    {
        var k = Kh();
        // Tapping (3, 2) hits the enemy's collider, and Position is 999 at once. The object is
        // destroyed after 2 s, and the player's Touchpad stays 0.
        Tap(3, 2);
        Assert.Equal(999, Pos(k));
        Engine.Run(2);
        Assert.False(k);
        Assert.Equal(0, k.Player.GetComponent<Animator>().GetInteger("Touchpad"));
    }
}
