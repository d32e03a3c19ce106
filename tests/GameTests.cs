/*
 * Checks the shooting gallery, the transform machine, the quick-time events, the menus, the save
 * prefs and the audio scripts in a simulated scene driven by Engine.Run, Engine.Step, taps and
 * swipes. GunRange.Score, TheEnd and Bullet are static, so checks that depend on them assign them
 * first. Exits checks the delayed level change and the save flag after a menu action. Range, Hit,
 * Shoot, Gun, Machine, Qte and Drag build the objects each group of checks needs.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : Scene
{
    /// <summary>
    /// The level must still be "Level" 0.9 s after the action and be the target 0.2 s later, so the
    /// load falls between 0.9 and 1.1 s. saved says whether the "Game" pref must begin with "Level"
    /// and a newline.
    /// </summary>
    static void Exits(string level = "02.MenuSound", bool saved = true)
    {
        Engine.Run(0.9f);
        Assert.Equal("Level", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal(level, Application.loadedLevelName);
        Assert.Equal(saved, PlayerPrefs.GetString("Game").StartsWith("Level\n"));
    }

    /// <summary>
    /// The Animator speed starts at 0, so StartIt can be seen setting it to 1.
    /// </summary>
    GunRange Range()
    {
        var g = Make<GunRange>();
        g.gameObject.AddComponent<Animator>().speed = 0;
        return g;
    }

    [Fact]
    public void GunRange_AwakeResetsTheRoundAndStartItStartsIt()
    {
        // The statics are seeded with stale values, which the new GunRange must reset to 0 points,
        // no end and 30 bullets.
        GunRange.Score = 5; GunRange.TheEnd = true; GunRange.Bullet = 3;
        var g = Range();
        g.StartIt();
        Engine.Step();
        Assert.Equal(0, GunRange.Score); Assert.False(GunRange.TheEnd); Assert.Equal(30, GunRange.Bullet);
        Assert.True(g.StartGame); Assert.Equal(1, g.GetComponent<Animator>().speed);
    }

    [Fact]
    public void GunRange_ResetSceneRestoresTimeAndReloadsTheLevel()
    {
        var g = Range();
        Time.timeScale = 0;
        // ResetScene restores timeScale to 1 at once and plays the click. It then reloads "Level"
        // without saving, and the GunRange object is gone afterwards.
        g.ResetScene();
        Assert.Equal(1, Time.timeScale); Assert.True(Playing("uibtn"));
        Exits("Level", false);
        Assert.False(g);
    }

    [Fact]
    public void GunRange_ExitSavesAndGoesToTheMenu()
    {
        Engine.Step();
        Range().Exit();
        Exits();
        // The saved string must carry an entry for the GunRange object after a newline.
        Assert.Contains("\nGunRange|True|(0.0, 0.0, 0.0)", PlayerPrefs.GetString("Game"));
    }

    [Fact]
    public void GunRange_ExitNoSaveGoesToTheMenuWithoutSaving()
    {
        Range().ExitNoSave();
        Exits(saved: false);
    }

    /// <summary>
    /// Makes an object whose name and tag are both tag. It gets a 2D collider, an Animator and an
    /// Animation, and kind is added as the target's own behaviour.
    /// </summary>
    GameObject Hit(string tag, System.Type kind)
    {
        var t = Go(tag);
        t.tag = tag;
        t.AddComponent<BoxCollider2D>();
        t.AddComponent<Animator>(); t.AddComponent<Animation>();
        t.AddComponent(kind);
        return t;
    }

    /// <summary>
    /// Steps once before spawning and once after, so callers see the state after the bullet's first
    /// frame. DistanceLimit 5 makes a bullet spawned beyond x 5 vanish.
    /// </summary>
    static Bullet Shoot(float x = 0)
    {
        Engine.Step();
        var b = Go("Bullet", x);
        b.tag = "Bullet";
        b.AddComponent<BoxCollider2D>().isTrigger = true;
        var bullet = b.AddComponent<Bullet>();
        bullet.DistanceLimit = 5;
        Engine.Step();
        return bullet;
    }

    [Fact]
    public void GunRange_AMagazineItTouchesAddsTenBullets()
    {
        // The trigger collider on GunRange overlaps the magazine at the same place. That adds 10
        // to the 30 bullets and plays TargetDestroy, and the magazine is gone a second later.
        Range().gameObject.AddComponent<BoxCollider2D>().isTrigger = true;
        var m = Hit("Magazine", typeof(TargetMove));
        Engine.Step();
        Assert.Equal(40, GunRange.Bullet); Assert.Equal("TargetDestroy", m.GetComponent<Animation>().played[0]);
        Engine.Run(1);
        Assert.False(m);
    }

    [Fact]
    public void Bullet_TwoHitsKillAKhTargetForFourteenPoints()
    {
        var t = Hit("Target", typeof(KhTarget));
        var first = Shoot();
        // The first bullet is used up on the hit, and the target goes to Position 998 with Life
        // 49. The second hit gives 997 and a score of 14.
        Assert.False(first); Assert.Equal(998, Pos(t)); Assert.Equal(49, t.GetComponent<KhTarget>().Life);
        Shoot();
        Assert.Equal(997, Pos(t)); Assert.Equal(14, GunRange.Score);
        Engine.Run(1);
        Assert.False(t);
    }

    [Fact]
    public void Bullet_TwoHitsDestroyAMagazineForTenBullets()
    {
        var m = Hit("Magazine", typeof(TargetMove));
        Shoot(); Shoot();
        // The first hit plays TargetGetHit and the second TargetDestroy, which adds the ten
        // bullets.
        Assert.Equal(new[] { "TargetGetHit", "TargetDestroy" }, m.GetComponent<Animation>().played);
        Assert.Equal(40, GunRange.Bullet);
    }

    [Fact]
    public void Bullet_IsGonePastItsDistanceLimitOrOffScreen()
    {
        // The bullet at x 6 is already past DistanceLimit 5, while the one at 3 has a
        // SpriteRenderer and survives. Moving it to y 20 makes it vanish within two steps.
        var far = Shoot(6);
        var seen = Shoot(3);
        seen.gameObject.AddComponent<SpriteRenderer>();
        Engine.Step();
        Assert.False(far); Assert.True(seen);
        seen.transform.position = new Vector3(3, 20, 0);
        Engine.Step(2);
        Assert.False(seen);
    }

    [Fact]
    public void Bullet_The3DPathDestroysAnyTarget()
    {
        // Here the target and the bullet carry 3D colliders, and a hit still plays TargetDestroy
        // and scores 14.
        var t = Hit("Target", typeof(Animation));
        t.AddComponent<BoxCollider>();
        var b = Shoot();
        b.gameObject.AddComponent<BoxCollider>().isTrigger = true;
        Engine.Step();
        Assert.Equal("TargetDestroy", t.GetComponent<Animation>().played[0]); Assert.Equal(14, GunRange.Score);
    }

    [Fact]
    public void KhTarget_ApproachesAndItsAttackEndsTheGame()
    {
        GunRange.TheEnd = false;
        var k = Make<KhTarget>(10);
        k.gameObject.AddComponent<Animator>();
        // Starting at x 10 with speed 1, an activation distance of 20 and an attack distance of 2,
        // KhTarget must be between x 3 and 4 after one second. Two seconds later it has attacked,
        // giving Position 2 and TheEnd.
        k.MinSpeed = k.MaxSpeed = 1; k.DistncToActiv = 20; k.DistncToAtack = 2;
        Engine.Run(1);
        Assert.InRange(k.transform.position.x, 3, 4);
        Engine.Run(2);
        Assert.Equal(2, Pos(k)); Assert.True(GunRange.TheEnd);
    }

    [Fact]
    public void TargetMove_EasesTowardItsEndAndStopsOnceTheGameIsOver()
    {
        GunRange.TheEnd = false;
        var t = Make<TargetMove>(65);
        t.speed = 1;
        Engine.Run(1);
        // From x 65 at speed 1 it must end between 66 and 74 after a second. Once TheEnd is set,
        // its x must not change at all.
        Assert.InRange(t.transform.position.x, 66, 74);
        GunRange.TheEnd = true;
        float x = t.transform.position.x;
        Engine.Run(1);
        Assert.Equal(x, t.transform.position.x);
    }

    [Fact]
    public void TargetMaker_SpawnsTargetsUntilTheEnd()
    {
        GunRange.TheEnd = false;
        var m = Make<TargetMaker>();
        m.Prefab = Make<TargetMove>(100).transform;
        // Spawns come every 0.1 to 0.2 s. The count covers every untagged object in the scene, not
        // only the clones, so its range is kept wide.
        m.MinTime = 0.1f; m.MaxTime = 0.2f;
        Engine.Run(1);
        Assert.InRange(GameObject.FindGameObjectsWithTag("Untagged").Length, 7, 15);
        Assert.NotNull(Engine.Find("TargetMove(Clone)"));
    }

    [Fact]
    public void DestroyWithBullet_ATouchRightOfXLimitPlaysAndRemovesItAndItGoesAfterThreeSecondsAnyway()
    {
        var hit = Touchable<DestroyWithBullet>(2);
        var spare = Make<DestroyWithBullet>(5);
        var anim = hit.gameObject.AddComponent<Animation>();
        hit.AnimName = "Hit"; hit.XLimit = 2.5f;
        // The tap at x 2 is not right of XLimit 2.5, so nothing plays. With XLimit 1 the same tap
        // plays Hit and removes the object within a second.
        Tap(2);
        Assert.Empty(anim.played);
        hit.XLimit = 1;
        Tap(2); Engine.Run(1);
        Assert.Equal("Hit", anim.played[0]); Assert.False(hit); Assert.True(spare);
        // The untouched spare must still disappear once 3 seconds have passed in total.
        Engine.Run(2);
        Assert.False(spare);
    }

    Shooting Gun()
    {
        // Camera following is off. The tap, the 1.2 s wait and the click at screen 44,442 select
        // the gun, and ReadyShoot(1) arms it.
        var s = Player().AddComponent<Shooting>();
        s.ChangeAbility = true;
        cam.AddComponent<TouchPauseMenu>();
        cam.AddComponent<CameraFollow>().Following = false;
        Tap(1); Engine.Run(1.2f);
        Click(44, 442); Engine.Step();
        s.ReadyShoot(1);
        return s;
    }

    [Fact]
    public void Shooting_TheGunButtonAimsAndAReleaseOnTheFacingHalfShootsByHeight()
    {
        var s = Gun();
        Assert.True(s.GunSelected); Assert.True(s.GetComponent<PointGo2>().DisableWalking);
        // While the gun is selected the camera distance is -0.35 and walking is locked.
        Assert.Equal(-0.35f, cam.GetComponent<CameraFollow>().Distance);
        // A release at x 600 is on the facing half and shoots, giving Position 202. ShootFinish(1)
        // allows the next shot, and a release at y 100 instead of 240 gives 204.
        Engine.Press(600, 240); Engine.Step(); Engine.Release(); Engine.Step();
        Assert.Equal(202, Pos(s));
        s.ShootFinish(1);
        Engine.Press(600, 100); Engine.Step(); Engine.Release(); Engine.Step();
        Assert.Equal(204, Pos(s));
        // A second click on the gun button puts the gun away, giving Position 299 and unlocking
        // walking.
        Click(44, 442); Engine.Step();
        Assert.Equal(299, Pos(s)); Assert.False(s.GetComponent<PointGo2>().DisableWalking);
    }

    [Fact]
    public void Shooting_NoShotOnTheOtherHalfOrBeforeTheLastShotFinished()
    {
        var s = Gun();
        // A release at x 200 is on the other half, so Position stays at the aimed value 200.
        Engine.Press(200, 240); Engine.Step(); Engine.Release(); Engine.Step();
        Assert.Equal(200, Pos(s));
        // After ShootFinish(0), even a release on the facing half must leave Position at 200.
        s.ShootFinish(0);
        Engine.Press(600, 240); Engine.Step(); Engine.Release(); Engine.Step();
        Assert.Equal(200, Pos(s));
    }

    [Fact]
    public void Beamer_HoldingFiresTheBeamAndDrainsEnergyUntilEmpty()
    {
        var b = Touchable<Beamer>();
        var sprite = b.gameObject.AddComponent<SpriteRenderer>();
        b.Beam = Off("Beam"); b.Energy = Go("Energy"); b.SucessBtn = Off("Success"); b.ResetButton = Off("Reset");
        b.speed = 1;
        // Holding the press shows the beam, plays hidrolik and halves the sprite alpha. It drains
        // Energy's y scale to about 0.52 after 0.5 s at speed 1.
        Press(0, 0); Engine.Run(0.5f);
        Assert.True(b.Beam.activeSelf); Assert.True(Playing("hidrolik")); Assert.Equal(0.5f, sprite.color.a);
        Assert.Equal(0.52f, b.Energy.transform.localScale.y, 2);
        // Within 0.6 s more the energy runs out. error2 plays, the reset button shows and the beam
        // turns off.
        Engine.Run(0.6f);
        Assert.True(Playing("error2")); Assert.True(b.ResetButton.activeSelf); Assert.False(b.Beam.activeSelf);
        // Releasing restores full alpha and stops hidrolik.
        Engine.Release(); Engine.Step();
        Assert.Equal(1, sprite.color.a); Assert.False(Playing("hidrolik"));
    }

    TransformMachine Machine()
    {
        var m = Touchable<TransformMachine>();
        m.Laser = Go("Laser"); m.Line = Go("Line"); m.GreenArea = Go("Green", 0, 0.5f);
        m.MainAnim = Go("Main"); m.MainAnim.AddComponent<Animator>();
        m.EndButton = Off("End"); m.BeamBtn = Go("BeamBtn"); m.LaserBeam = Off("Beam"); m.ValueMeter = Go("Meter");
        // GreenArea starts at y 0.5, away from the line. meghdar1, Distance, speed and AudioName
        // are the values the machine checks rely on.
        m.meghdar1 = 1; m.Distance = 0.2f; m.speed = 10; m.AudioName = "done";
        return m;
    }

    [Fact]
    public void TransformMachine_TiltSteersTheLineAndTheBeamPushesTheLaserToTheEnd()
    {
        var m = Machine();
        // A tilt of -0.5 on x moves Line's local y to -0.5 within a second, while the laser stays
        // at x 0.
        Engine.Tilt(new Vector3(-0.5f, 0, 0));
        Engine.Run(1);
        Assert.Equal(-0.5f, m.Line.transform.localPosition.y); Assert.Equal(0, m.Laser.transform.position.x);
        // The green area is moved to the line's height before Beaming. One second of beam then
        // pushes the laser to about x -5.
        m.GreenArea.transform.position = new Vector3(0, -0.5f, 0);
        m.Beaming();
        Engine.Run(1);
        Assert.Equal(-5, m.Laser.transform.position.x, 1);
        // A tap turns the beam off. Beaming again for 0.2 s finishes the job: the end button
        // shows, the laser hides and "done" plays.
        Tap(0);
        Assert.False(m.LaserBeam.activeSelf);
        m.Beaming(); Engine.Run(0.2f);
        Assert.True(m.EndButton.activeSelf); Assert.False(m.Laser.activeSelf); Assert.True(Playing("done"));
    }

    [Fact]
    public void TransformMachine_BackToRoomHandsBackToTheMainAnimation()
    {
        var m = Machine();
        // BackToRoom sets MainAnim's Position to 2, hides the machine and plays transformBtn, all
        // without a step.
        m.BackToRoom();
        Assert.Equal(2, Pos(m.MainAnim)); Assert.False(m.gameObject.activeSelf); Assert.True(Playing("transformBtn"));
    }

    [Fact]
    public void TransformMachine_ResetMachineReloadsAndExitSaves()
    {
        var m = Machine();
        // ResetMachine reloads the level unsaved, and Exit on a second machine saves and goes to
        // the menu.
        m.ResetMachine();
        Exits("Level", false);
        Machine().Exit();
        Exits();
    }

    QTE Qte()
    {
        // timeScale and pitch are set to 0.3 first, so the check can see the first step restore
        // timeScale to 1. QteStart(1) then sets Position 99 and slows time and pitch to 0.2.
        Time.timeScale = 0.3f;
        var q = Make<QTE>();
        q.gameObject.AddComponent<Animator>();
        q.gameObject.AddComponent<AudioSource>().pitch = 0.3f;
        Engine.Step();
        Assert.Equal(1, Time.timeScale);
        q.QteStart(1);
        Assert.Equal(99, Pos(q)); Assert.Equal(0.2f, Time.timeScale); Assert.Equal(0.2f, q.audio.pitch);
        return q;
    }

    [Fact]
    public void QTE_APressInTheWindowSucceeds()
    {
        var q = Qte();
        // The tap lands inside the window, so QteEnd(5) ignores its fail value. It marks Done,
        // sets Position 0 and restores time.
        Tap(0);
        q.QteEnd(5);
        Assert.True(q.Done); Assert.Equal(0, Pos(q)); Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QTE_NoPressTakesTheFailBranch()
    {
        var q = Qte();
        // With no tap before QteEnd, Position takes the fail value 5, time drops to 0.1 and the
        // volume to 0. The later tap changes nothing.
        q.QteEnd(5);
        Tap(0);
        Assert.Equal(5, Pos(q)); Assert.Equal(0.1f, Time.timeScale); Assert.Equal(0, q.audio.volume);
    }

    /// <summary>
    /// Spreads one drag over several frames: press, move, release and two settling steps.
    /// </summary>
    static void Swipe(float x0, float y0, float x1, float y1)
    {
        Engine.Press(x0, y0); Engine.Step();
        Engine.Move(x1, y1); Engine.Step();
        Engine.Release(); Engine.Step(2);
    }

    T Drag<T>() where T : MonoBehaviour
    {
        var q = Make<T>();
        q.gameObject.AddComponent<Animator>();
        q.gameObject.AddComponent<AudioSource>();
        Engine.Step();
        // T is only known as a MonoBehaviour, so QteStart is reached through SendMessage.
        q.SendMessage("QteStart", 1);
        return q;
    }

    [Fact]
    public void QteDraging_ASwipeTheRightWaySucceedsAndTheWrongWayFails()
    {
        var q = Drag<QteDraging>();
        q.Vertical = q.UpToDown = true;
        // With Vertical and UpToDown set, a swipe from y 100 to 400 is the wrong way and QteEnd(5)
        // fails. After a restart the reverse swipe succeeds.
        Swipe(400, 100, 400, 400);
        q.QteEnd(5);
        Assert.Equal(5, Pos(q)); Assert.Equal(0, q.audio.volume);
        q.QteStart(1);
        Swipe(400, 400, 400, 100);
        Assert.Equal(0, Pos(q)); Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QteDragNew_SwipesEachWaySucceed()
    {
        var q = Drag<QteDragNew>();
        var animator = q.GetComponent<Animator>();
        foreach (var (vertical, back, from, to, motion) in new[] {
            (true, true, (400f, 400f), (400f, 100f), 101), (true, false, (400f, 100f), (400f, 400f), 102),
            (false, true, (600f, 240f), (200f, 240f), 103), (false, false, (200f, 240f), (600f, 240f), 104) })
        {
            // back sets both UpToDown and RightToLeft, so each row tests one axis. QteStart shows
            // the expected Motion 101 to 104 and timeScale 0.15, and the matching swipe resets
            // Motion to 0 and timeScale to 1.
            q.Vertical = vertical; q.UpToDown = q.RightToLeft = back;
            q.QteStart(1);
            Assert.Equal(motion, animator.GetInteger("Motion")); Assert.Equal(0.15f, Time.timeScale);
            Swipe(from.Item1, from.Item2, to.Item1, to.Item2);
            Assert.Equal(0, animator.GetInteger("Motion")); Assert.Equal(1, Time.timeScale);
        }
    }

    [Fact]
    public void QteDragNew_ASlowOrWrongSwipeFailsAfterTheWindow()
    {
        var q = Drag<QteDragNew>();
        Swipe(600, 240, 200, 240);
        // The second drag is held for 160 steps before release, so neither swipe counts. QteEnd(7)
        // then fails within 0.7 s, with volume 0 and time restored.
        Engine.Press(200, 240); Engine.Step(); Engine.Move(600, 240); Engine.Step(160); Engine.Release(); Engine.Step();
        q.SendMessage("QteEnd", 7);
        Engine.Run(0.7f);
        Assert.Equal(7, Pos(q)); Assert.Equal(0, q.audio.volume); Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void QteDragNew_TheButtonSucceedsAndSlowMotionSetsTimeAndPitch()
    {
        var q = Drag<QteDragNew>();
        // ShowButton makes QteStart set Motion 105. Pushing the button succeeds, so QteEnd(7) ends
        // at Position 0.
        q.ShowButton = true;
        q.QteStart(1);
        Assert.Equal(105, q.GetComponent<Animator>().GetInteger("Motion"));
        q.QteButtonPushed();
        q.SendMessage("QteEnd", 7);
        Engine.Run(0.2f);
        Assert.Equal(0, Pos(q));
        // SlowMotionStart sets time and pitch to the given value, and SlowMotionEND puts the pitch
        // back to 1.
        q.SlowMotionStart(0.4f);
        Assert.Equal(0.4f, Time.timeScale); Assert.Equal(0.4f, q.audio.pitch);
        q.SlowMotionEND();
        Assert.Equal(1, q.audio.pitch);
    }

    [Fact]
    public void QteDragNew_ResetReloadsAndExitSaves()
    {
        var q = Drag<QteDragNew>();
        // Reset removes the object after one step. Exit reaches the menu after a single step and
        // leaves a "Game" key, with no one-second wait as in Exits.
        q.Reset();
        Engine.Step();
        Assert.False(q);
        Drag<QteDragNew>().Exit();
        Engine.Step();
        Assert.Equal("02.MenuSound", Application.loadedLevelName); Assert.True(PlayerPrefs.HasKey("Game"));
    }

    [Fact]
    public void DrinkCounter_CountsNineSecondsWithTicksThenCallsForRed()
    {
        var d = Make<DrinkCounter>();
        var text = d.gameObject.AddComponent<Text>();
        d.Cinema = Go("Cinema");
        d.Cinema.AddComponent<Animator>();
        d.AudioName = "tick"; d.AudioName2 = "alarm"; d.StartTimer = true;
        // The first step shows 00:09 and ticks. After 8.9 s it reads 00:01, and 1.1 s later it
        // shows the Red message, sets Cinema's Position to 1 and plays the alarm.
        Engine.Step();
        Assert.Equal("00:09", text.text); Assert.True(Playing("tick"));
        Engine.Run(8.9f);
        Assert.Equal("00:01", text.text);
        Engine.Run(1.1f);
        Assert.Equal("Drink     Red!", text.text); Assert.Equal(1, Pos(d.Cinema)); Assert.True(Playing("alarm"));
    }

    [Fact]
    public void Ui3Menu_GoLevelLoadsItsLevelAfterTheClick()
    {
        var u = Make<Ui3Menu>();
        u.LevelName = "Map";
        // GoLevel plays the click and loads "Map" inside the Exits window, without saving.
        u.GoLevel();
        Assert.True(Playing("uibtn"));
        Exits("Map", false);
    }

    [Fact]
    public void Ui3Menu_AnEmptyLevelNameOnlyClicksAndResetSceneReloads()
    {
        var u = Make<Ui3Menu>();
        // With an empty LevelName, GoLevel only clicks, so the object still exists after 1.1 s.
        // ResetScene then reloads "Level" unsaved.
        u.LevelName = "";
        u.GoLevel();
        Engine.Run(1.1f);
        Assert.True(u);
        u.ResetScene();
        Exits("Level", false);
        Assert.False(u);
    }

    [Fact]
    public void Ui3Menu_ExitSavesAndGoesToTheMenu()
    {
        Make<Ui3Menu>().Exit();
        Exits();
    }

    [Fact]
    public void PlayerPrefJobs_SetOnAwakeSetOnEnableAndClearSave()
    {
        // PlayerPrefsSet writes a string and PlayerPrefSetOnEnable an int, both visible after one
        // step. ClearSave then removes the Lang key by the next step.
        var set = Make<PlayerPrefsSet>();
        set.PrefName = "Lang"; set.PrefValue = "fa";
        var onEnable = Make<PlayerPrefSetOnEnable>();
        onEnable.PrefName = "Episode"; onEnable.PrefValue = 2;
        Engine.Step();
        Assert.Equal("fa", PlayerPrefs.GetString("Lang")); Assert.Equal(2, PlayerPrefs.GetInt("Episode"));
        Make<ClearSave>();
        Engine.Step();
        Assert.False(PlayerPrefs.HasKey("Lang"));
    }

    [Fact]
    public void PlayerPrefsCheck_AMatchingPrefGoesToAttentionAndOtherwiseToEpisodes()
    {
        // A pref equal to PrefValue loads "00.Attention". Any other value loads "00-0.Episodes".
        PlayerPrefs.SetString("Lang", "fa");
        var c = Make<PlayerPrefsCheck>();
        c.PrefName = "Lang"; c.PrefValue = "fa";
        Engine.Step();
        Assert.Equal("00.Attention", Application.loadedLevelName);
        c = Make<PlayerPrefsCheck>();
        c.PrefName = "Lang"; c.PrefValue = "en";
        Engine.Step();
        Assert.Equal("00-0.Episodes", Application.loadedLevelName);
    }

    [Fact]
    public void MusicManager_KeepsTwoLoopingSourcesAcrossLevelsButTheNamedOnes()
    {
        var m = Make<MusicManager>();
        // m points objectt at itself, so it is the manager whose sources are checked. d has
        // DeleteBul set and targets OldMusic, which must be destroyed on the first step.
        m.objectt = m.transform;
        m.MizaneSeda = 0.7f; m.DestroyLevel = "Menu";
        var old = new GameObject("OldMusic");
        var d = Make<MusicManager>(); d.DeleteBul = true; d.objectt = old.transform;
        Engine.Step();
        Assert.False(old);
        var sources = m.GetComponentsInChildren<AudioSource>();
        // m gets two child sources. The first loops and plays at pitch 0.92, and the second takes
        // MizaneSeda 0.7 as its volume with a random pitch from 0.4 to 0.9.
        Assert.Equal(2, sources.Length); Assert.True(sources[0].loop); Assert.Equal(0.7f, sources[1].volume);
        Assert.True(sources[0].isPlaying); Assert.Equal(0.92f, sources[0].pitch); Assert.InRange(sources[1].pitch, 0.4f, 0.9f);
        // m must survive loading "Town" and be destroyed on loading its DestroyLevel "Menu".
        Application.LoadLevel("Town"); Engine.Step(2);
        Assert.True(m);
        Application.LoadLevel("Menu"); Engine.Step(2);
        Assert.False(m);
    }

    [Fact]
    public void MusicSingleton_OnlyTheFirstSurvives()
    {
        var first = Make<MusicSingleton>();
        Engine.Step();
        var second = Make<MusicSingleton>();
        // After a level load the second MusicSingleton is gone, and GetInstance returns the first.
        Application.LoadLevel("Town"); Engine.Step();
        Assert.True(first); Assert.False(second);
        Assert.Same(first, MusicSingleton.GetInstance());
    }

    [Fact]
    public void MusicRandom_PlaysAtRandomIntervalsWhileEnabled()
    {
        var m = Make<MusicRandom>();
        m.AudioName = "bird"; m.MinSec = 1; m.MaxSec = 2;
        Engine.Step();
        Assert.True(Playing("bird"));
        // After a stop, MinSec 1 and MaxSec 2 must bring "bird" back within a second. Once
        // disabled, it must stay silent for two seconds after a stop.
        AudioController.Stop("bird"); Engine.Run(1);
        Assert.True(Playing("bird"));
        m.enabled = false;
        Engine.Run(1); AudioController.Stop("bird"); Engine.Run(2);
        Assert.False(Playing("bird"));
    }

    [Fact]
    public void StopAudioAndStopAudioIfDialogFinished_FadeOutTheirSounds()
    {
        AudioController.Play("rain");
        AudioController.Play("song");
        var s = Make<StopAudio>();
        s.AudioName = "rain"; s.FadeTime = 1;
        var d = Make<StopAudioIfDialogFinished>();
        d.AudioName = "song";
        d.gameObject.AddComponent<Dialogue>().Lines = new[] { "La" };
        // At half of FadeTime 1 the rain's volume is about 0.5, and after 1.1 s it has stopped.
        // The song keeps playing until Tap(0) ends the one-line dialogue, then stops within 0.5 s.
        Engine.Run(0.5f);
        Assert.True(Playing("rain")); Assert.Equal(0.5f, Engine.Find("AudioController/rain").GetComponent<AudioSource>().volume, 1);
        Engine.Run(0.6f);
        Assert.False(Playing("rain")); Assert.True(Playing("song"));
        Tap(0); Engine.Run(0.5f);
        Assert.False(Playing("song"));
    }

    [Fact]
    public void WindDesert_LoopsTheWindOfThePlayersSide()
    {
        var w = Make<WindDesert>(1);
        w.Player = Go("Player", 2);
        // With the player right of WindDesert's x 1, wind2 loops. At x 0 the player is on the
        // left, and within 1.2 s wind1 loops and wind2 stops.
        Engine.Run(0.1f);
        Assert.True(Playing("wind2")); Assert.False(Playing("wind1"));
        w.Player.transform.position = Vector3.zero;
        Engine.Run(1.2f);
        Assert.True(Playing("wind1")); Assert.False(Playing("wind2"));
    }
}
