/*
 * Checks the level's trigger scripts one at a time in a fresh scene. Each check wires the script's
 * fields, places the player at a chosen x, advances simulated time with Engine.Run or Engine.Step,
 * and then asserts on torch flags, active objects, camera values, playing sounds or the loaded
 * level. Thresholds are crossed by moving the player between runs. Dialogue-driven steps are ended
 * with Tap(0) after a single line is set, and Door builds the setup the two door checks share.
 */
using UnityEngine;
using Xunit;

public class EventTests : Scene
{
    [Fact]
    public void Jumpper_CutsTheTorchLeftOfItAndFlickersItInItsZone()
    {
        // Jumpper stands at x -60 and the player one unit to its left at -61, so the first 0.4 s
        // must already switch the torch off and play torchdown.
        var j = Make<Jumpper>(-60);
        j.Player = Player(-61);
        j.MonsterGirl = Off("Girl");
        var torch = Torch(j.Player);
        torch.TorchIsOn = true;
        Engine.Run(0.4f);
        Assert.False(torch.TorchIsOn); Assert.True(Playing("torchdown"));
        // At -55 the player is to the right of the trigger. The torch is relit, and 12 s later it
        // must be off again, so the flicker keeps cutting it while the player stays there.
        j.Player.transform.position = new Vector3(-55, 0, 0);
        Engine.Run(0.4f);
        torch.TorchIsOn = true;
        Engine.Run(12);
        Assert.False(torch.TorchIsOn);
    }

    [Fact]
    public void Jumper2_ScaresPastItsXAndGivesTheHudBackOnceTheTorchIsRelit()
    {
        var j = Make<Jumper2>();
        // At -54 the player has not yet reached Jumper2's point, so the monster must still be
        // hidden after 0.1 s. Moving to -53 crosses it.
        j.Player = Player(-54);
        j.Monster = Off("Monster");
        j.Monster.AddComponent<Dialogue>().Lines = new[] { "Boo" };
        var torch = Torch(j.Player);
        cam.AddComponent<Inventory>();
        cam.AddComponent<CameraFollow>().enabled = false;
        Engine.Run(0.1f);
        Assert.False(j.Monster.activeSelf);
        j.Player.transform.position = new Vector3(-53, 0, 0);
        Engine.Run(0.1f);
        Assert.True(j.Monster.activeSelf); Assert.True(torch.ButtonNotWorking); Assert.True(Playing("monster2"));
        // Both camera values are compared exactly, so any change to the close-up position or size
        // in the script breaks this check.
        Assert.Equal(-52.73f, cam.transform.position.x); Assert.Equal(1.2f, cam.GetComponent<Camera>().orthographicSize);
        // Tap(0) ends the monster's single dialogue line. That must give the torch button back and
        // hide the monster.
        Tap(0); Engine.Run(0.1f);
        Assert.False(torch.ButtonNotWorking); Assert.False(j.Monster.activeSelf);
        // CameraFollow was added disabled, so seeing it and TouchPauseMenu enabled afterwards
        // shows that relighting the torch restores the HUD.
        torch.TorchIsOn = true;
        Engine.Run(0.1f);
        Assert.True(cam.GetComponent<CameraFollow>().enabled); Assert.True(cam.GetComponent<TouchPauseMenu>().enabled);
    }

    /// <summary>
    /// Builds a touchable IfTouchDoorElecDown at x 1 with the player at playerX holding a lit
    /// torch. The camera gets an Inventory and a disabled CameraFollow, the Monster starts
    /// inactive, and ScaryGirl has a one-line Dialogue.
    /// </summary>
    IfTouchDoorElecDown Door(float playerX)
    {
        var d = Touchable<IfTouchDoorElecDown>(1);
        d.Player = Player(playerX);
        Torch(d.Player).TorchIsOn = true;
        cam.AddComponent<Inventory>();
        cam.AddComponent<CameraFollow>().enabled = false;
        d.Monster = Off("Monster");
        d.ScaryGirl = Make<Dialogue>().gameObject;
        d.ScaryGirl.GetComponent<Dialogue>().Lines = new[] { "Hi" };
        return d;
    }

    [Fact]
    public void IfTouchDoorElecDown_WalkingPastCutsThePowerAndTheTorchBringsTheMonsterUntilItsDialogueEnds()
    {
        // With the player at 2, right of the door at 1, the first 0.1 s already counts as walking
        // past it.
        var d = Door(2);
        var torch = d.Player.GetComponent<FlashLight>();
        Engine.Run(0.1f);
        // The disabled TouchPauseMenu shows that the power cut also takes away the pause menu.
        Assert.True(torch.IsItDark); Assert.True(Playing("powerdown")); Assert.False(cam.GetComponent<TouchPauseMenu>().enabled);
        Engine.Run(0.1f);
        // The monster must appear exactly at x 2.75, with scarygirl playing and the torch button
        // blocked.
        Assert.True(d.Monster.activeSelf); Assert.Equal(2.75f, d.Monster.transform.position.x); Assert.True(Playing("scarygirl"));
        Assert.True(torch.ButtonNotWorking);
        var girl = d.ScaryGirl.GetComponent<Dialogue>();
        // PreventChange keeps the girl's dialogue open, so the door touch below can relight the
        // torch while the monster stays.
        girl.PreventChange = true;
        Engine.Press(640, 240); Engine.Step(); Engine.Release(); // on the door, at world x 1.2 in the close-up
        Engine.Run(1);
        Assert.True(torch.TorchIsOn); Assert.True(d.Monster.activeSelf);
        girl.PreventChange = false;
        // Once PreventChange is cleared, Tap(0) ends the dialogue. The monster leaves, the torch
        // goes out and the inventory shows, but the torch button only works again after a further
        // second.
        Tap(0); Engine.Run(0.1f);
        Assert.False(d.Monster.activeSelf); Assert.False(torch.TorchIsOn); Assert.True(cam.GetComponent<Inventory>().Showing);
        Engine.Run(1);
        Assert.False(torch.ButtonNotWorking);
    }

    [Fact]
    public void IfTouchDoorElecDown_ATouchNearTheDoorCutsThePowerAndTheTorch()
    {
        // Door(1) puts the player on the door itself. A tap at x 1 darkens the scene and turns the
        // torch off with no Engine.Run in between.
        var d = Door(1);
        Tap(1);
        Assert.True(d.Player.GetComponent<FlashLight>().IsItDark); Assert.False(d.Player.GetComponent<FlashLight>().TorchIsOn);
    }

    [Fact]
    public void ElectricityControl_FuseOutCutsPowerTheFakeFuseRestoresItAndBothCapsStartTheLaser()
    {
        var e = Make<ElectricityControl>();
        e.Player = Player(1);
        var torch = Torch(e.Player);
        e.LabFuse = Go("Fuse"); e.FuseFake = Off("FakeFuse"); e.CapsFull1 = Off("Cap1"); e.CapsFull2 = Off("Cap2");
        e.ArashLaser = Off("Laser"); e.ArashBefore = Go("Arash");
        e.ObjToActive = new[] { Go("Lamp") };
        // Destroying LabFuse is what ElectricityControl reacts to. Within 0.3 s power is cut and
        // the Lamp listed in ObjToActive is switched off.
        Object.Destroy(e.LabFuse); Engine.Run(0.3f);
        Assert.True(torch.IsItDark); Assert.False(e.ObjToActive[0].activeSelf); Assert.True(Playing("powerdown"));
        // Activating FakeFuse stands in for the fuse and brings both the light and the lamp back.
        e.FuseFake.SetActive(true); Engine.Run(0.3f);
        Assert.False(torch.IsItDark); Assert.True(e.ObjToActive[0].activeSelf);
        // Both caps are made active together. After 0.6 s the laser must be on and ArashBefore
        // hidden.
        e.CapsFull1.SetActive(true); e.CapsFull2.SetActive(true); Engine.Run(0.6f);
        Assert.True(e.ArashLaser.activeSelf); Assert.False(e.ArashBefore.activeSelf);
    }

    [Fact]
    public void ElecBack_BringsThePowerBackOnceThePlayerPasses()
    {
        var e = Make<ElecBack>(1);
        e.Player = Player();
        var torch = Torch(e.Player);
        // The torch starts both dark and lit, so the check can see ElecBack clear both flags.
        torch.IsItDark = torch.TorchIsOn = true;
        e.Lightt = Off("Light");
        // At Player()'s default position the player has not passed ElecBack at x 1, so it stays
        // dark. Moving the player to x 2 passes it.
        Engine.Run(0.5f);
        Assert.True(torch.IsItDark);
        e.Player.transform.position = new Vector3(2, 0, 0);
        Engine.Run(0.5f);
        Assert.False(torch.IsItDark); Assert.False(torch.TorchIsOn); Assert.True(e.Lightt.activeSelf); Assert.True(Playing("powerback"));
    }

    [Fact]
    public void Elevator_OpensOnceItsColliderIsGoneClosesWithThePlayerInFadesAndLoads()
    {
        var e = Make<Elevator>(3);
        e.Player = Player(2);
        e.amd = Go("Doors");
        var anim = e.amd.AddComponent<Animation>();
        e.Colliderr = Go("Collider");
        e.LevelToGo = "Lab";
        Engine.Run(0.5f);
        // While Colliderr exists, no door animation plays even with the player one unit away.
        Assert.Empty(anim.played);
        Object.Destroy(e.Colliderr); Engine.Run(0.2f);
        // After the collider is gone, a tap at x 3 and 2.6 s must play the open then the close
        // clip, lock walking and set ReadyToGo.
        Tap(3); Engine.Run(2.6f);
        Assert.Equal(new[] { "ElevatorOpen", "ElevatorClose" }, anim.played);
        Assert.True(e.Player.GetComponent<PointGo2>().DisableWalking); Assert.True(e.ReadyToGo);
        // The level must still be "Level" after 9 more seconds and be "Lab" 3 seconds later, with
        // the listener volume faded below 0.01.
        Engine.Run(9);
        Assert.Equal("Level", Application.loadedLevelName);
        Engine.Run(3);
        Assert.Equal("Lab", Application.loadedLevelName); Assert.True(AudioListener.volume < 0.01f);
    }

    [Fact]
    public void GoLeveLAfterDialogue_LoadsItsLevelOnceTheDialogueFinishes()
    {
        var g = Make<GoLeveLAfterDialogue>();
        g.gameObject.AddComponent<Dialogue>().Lines = new[] { "Go" };
        g.LevelToGo = "Roof";
        // The dialogue is still open, so no load happens. Tap(0) ends its only line, and 0.2 s
        // later "Roof" is loaded.
        Engine.Run(0.5f);
        Assert.Equal("Level", Application.loadedLevelName);
        Tap(0); Engine.Run(0.2f);
        Assert.Equal("Roof", Application.loadedLevelName);
    }

    [Fact]
    public void GameSpeedAndGameSpeedByAnim_SetGameAndAudioSpeed()
    {
        var g = Make<GameSpeed>();
        var a = g.gameObject.AddComponent<AudioSource>();
        // Holding the Menu key sets both Time.timeScale and the AudioSource pitch to 10, and
        // releasing it returns timeScale to 1.
        Engine.Key(KeyCode.Menu, true); Engine.Step();
        Assert.Equal(10, Time.timeScale); Assert.Equal(10, a.pitch);
        Engine.Key(KeyCode.Menu, false); Engine.Step();
        Assert.Equal(1, Time.timeScale);
        // GameSpeedByAnim on the same object applies its GameSpeed of 0.5 to time and pitch on the
        // next step.
        var anim = g.gameObject.AddComponent<GameSpeedByAnim>();
        anim.GameSpeed = 0.5f;
        Engine.Step();
        Assert.Equal(0.5f, Time.timeScale); Assert.Equal(0.5f, a.pitch);
    }

    [Fact]
    public void ChangeAnimByAnimAndAnimator_CrossFadeAfterSomeCallsAndLoopAtOnce()
    {
        var byAnim = Make<ChangeAnimByAnim>();
        var played = byAnim.gameObject.AddComponent<Animation>().played;
        var byAnimator = byAnim.gameObject.AddComponent<ChangeAnimByAnimator>();
        var animator = byAnim.gameObject.AddComponent<Animator>();
        // A single ChangeAnimaToOnce call changes nothing on either component. After five calls in
        // all, Blink is playing on both.
        byAnim.ChangeAnimaToOnce("Blink");
        byAnimator.ChangeAnimaToOnce("Blink");
        Assert.Empty(played); Assert.Null(animator.state);
        for (int i = 0; i < 4; i++) { byAnim.ChangeAnimaToOnce("Blink"); byAnimator.ChangeAnimaToOnce("Blink"); }
        Assert.Contains("Blink", played); Assert.Equal("Blink", animator.state);
        // ChangeAnimToLoop takes effect on the first call, with no repeated calls needed.
        byAnim.ChangeAnimToLoop("Idle"); byAnimator.ChangeAnimToLoop("Idle");
        Assert.Equal("Idle", played[^1]); Assert.Equal("Idle", animator.state);
    }

    [Fact]
    public void ChangeAnimationSpeedByEvent_SetsOrRandomisesTheClipSpeed()
    {
        var c = Make<ChangeAnimationSpeedByEvent>();
        var anim = c.gameObject.AddComponent<Animation>();
        // The clip is named Walk so that anim["Walk"] reaches the state whose speed AnimationSpeed
        // and RandomSpeed set.
        anim.clip = new AnimationClip { name = "Walk" };
        c.AnimationSpeed(2);
        Assert.Equal(2, anim["Walk"].speed);
        c.MinSpeed = 3; c.MaxSpeed = 4;
        // With MinSpeed 3 and MaxSpeed 4, the random speed must land in the inclusive range 3 to
        // 4.
        c.RandomSpeed(0);
        Assert.InRange(anim["Walk"].speed, 3, 4);
    }

    [Fact]
    public void AnimatorIntSetter_SetsItsIntOnStartAndEachEnable()
    {
        var own = Make<AnimatorIntSetter>();
        own.gameObject.AddComponent<Animator>();
        own.IntName = "Position"; own.IntNumber = 6;
        var other = Make<AnimatorIntSetter>();
        // Setting TargetObject makes other write Mood onto own's Animator. own has no target and
        // writes Position 6 onto its own Animator.
        other.TargetObject = own.gameObject;
        other.IntName = "Mood"; other.IntNumber = 2;
        Engine.Step();
        Assert.Equal(6, Pos(own)); Assert.Equal(2, own.GetComponent<Animator>().GetInteger("Mood"));
        own.GetComponent<Animator>().SetInteger("Position", 0);
        // Disabling and re-enabling own, with no step in between, must write Position 6 again
        // after it was reset to 0.
        own.enabled = false; own.enabled = true;
        Assert.Equal(6, Pos(own));
    }

    [Fact]
    public void PositionSetOnEventAndOd_SetThePositionInt()
    {
        var p = Make<PositionSetOnEvent>();
        p.gameObject.AddComponent<Animator>();
        // PositionSet writes the value at once, without a step.
        p.PositionSet(5);
        Assert.Equal(5, Pos(p));
        p.gameObject.AddComponent<od>().PositionSetter(7);
        Assert.Equal(7, Pos(p));
    }

    [Fact]
    public void ObjectPositionSetter_PlacesAndFacesItsObjectOnStartAndEnable()
    {
        var s = Make<ObjectPositionSetter>();
        // Obj starts at z 2. xx and yy replace only x and y, so the expected position keeps z 2.
        s.Obj = Go("Guard", 0, 0, 2);
        s.Obj.AddComponent<Animator>();
        s.xx = 4; s.yy = -1; s.XxScale = -0.5f; s.ChangeAnimPos = true; s.PositionNumber = 3;
        Engine.Step();
        Assert.Equal(new Vector3(4, -1, 2), s.Obj.transform.position); Assert.Equal(-0.5f, s.Obj.transform.localScale.x);
        Assert.Equal(3, Pos(s.Obj));
        // After Obj is moved to the origin and XxScale is set to 0, a disable/enable cycle must
        // put x back at 4. The scale staying at -0.5 shows that a zero XxScale is not applied.
        s.Obj.transform.position = Vector3.zero;
        s.XxScale = 0;
        s.gameObject.SetActive(false); s.gameObject.SetActive(true);
        Assert.Equal(4, s.Obj.transform.position.x); Assert.Equal(-0.5f, s.Obj.transform.localScale.x);
    }
}
