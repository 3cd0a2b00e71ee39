/*
 * Drives level play end to end through Play's scripted commands: each test enters a level from the
 * level select with Enter, then sends calls, triggers, collisions, clicks and frame steps, and
 * asserts on scene objects, stored values and player fields. Enter resets the game and writes
 * progress before the level loads, so any saved state a test needs goes in its stored callback.
 * Launch and Land chain the run, jump and landing steps in a fixed order, and most tests build on
 * them. Every test ends with Play.NoErrors once its assertions pass.
 */
using System.Linq;
using Assets.Scripts.Singleton;
using Com.LuisPedroFonseca.ProCamera2D;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>Level play: levels entered from the start scene's level select.</summary>
public class LevelPlayTests
{
    /// <summary>A player past the tutorial (with what <paramref name="stored"/> saves) picks a level
    /// (0-based) of a mode from the level select.</summary>
    internal static void Enter(bool killer, int level = 0, System.Action stored = null)
    {
        // Storage is written only after NewGame and before the level button is clicked, so the
        // level scene loads with these values and with whatever stored adds.
        Play.NewGame();
        Play.Storage.setPlayedbefore(true);
        stored?.Invoke();
        // Stores lock value 1 for levels 1 to level in the chosen mode before the button at that
        // index is clicked. Level 0 stores nothing; level 2 stores levels 1 and 2.
        for (int i = 1; i <= level; i++)
        {
            if (killer) Play.Storage.setLevelLockKillerMode(i, 1);
            else Play.Storage.setLevelLockParkour(i, 1);
        }
        // The mode's button, two frames, the level button named by its 0-based index, then 160
        // frames for the level scene to load before its name is checked.
        Play.Do(killer ? "call UIStartScreen killermode_Click" : "call UIStartScreen Adventure_Click", "frames 2",
            "click contentParent/" + level, "frames 160");
        Assert.Equal(killer ? "killer mode" : "Adventure", SceneManager.GetActiveScene().name);
    }

    /// <summary>
    /// Both are expression-bodied, so every access looks the objects up again and follows the new
    /// ones after a restart or a later Enter.
    /// </summary>
    static GameController Game => Play.Get<GameController>("GameController");
    static PlayerController Player => Game._PlayerController;

    /// <summary>Hold the start button for some frames and let go; the run reaches FLAG, which forces
    /// the jump, and the jump animation's event sets the ragdoll off.</summary>
    internal static void Launch(int hold = 20)
    {
        // The order matters: press, hold frames of bar swing, release so the run starts, then FLAG
        // forces the jump and PlayerAnimsetoff is called directly in place of the animation event.
        // With the default hold of 20 frames the bar is released part way up.
        Play.Do("call GameController PointerDown_Click", "frames " + hold, "call GameController PointerUp_Click", "frames 5",
            "trigger PlayerController FLAG", "frames 2", "call PlayerController PlayerAnimsetoff", "frames 2");
    }

    /// <summary>Landing (past FLAGWIN or not), the countdown, then the countdown animation's end.</summary>
    internal static void Land(bool win)
    {
        // FLAGWIN fires only on a win, and before the landing, so the landing counts as past it.
        if (win) Play.Do("trigger PlayerController FLAGWIN", "frames 1");
        // 300 frames after the landing give the countdown time to run; the panel's end is then
        // called directly rather than waiting for its animation.
        Play.Do("trigger PlayerController PlatformLanding", "frames 300");
        Assert.True(Play.Find("CountinPanel").activeSelf);
        Play.Do("call CountinPanel ActiveResetPanel", "frames 1");
    }

    /// <summary>
    /// Counts by exact name and only objects active in the hierarchy, so inactive pooled copies
    /// with the same name are left out.
    /// </summary>
    static int Active(string name) => UnityHost.SceneObjects().Count(g => g.name == name && g.activeInHierarchy);

    [Fact]
    public void LevelStartShowsTheStoredMapGoldPlayerAndInKillerModeEnemiesAndHealth()
    {
        // Level index 1 with 1234 gold stored: the map2 clone is the only map shown, and each gold
        // label shows the grouped amount.
        Enter(false, 1, () => Play.Storage.setGold(1234));
        Assert.Equal(1, Active("map2(Clone)"));
        Assert.Equal(0, Active("map1(Clone)"));
        foreach (string label in new[] { "txtGoldInGame", "txtGold", "txtGoldPower", "txtGoldItems", "txtGoldInLuckypn", "txtGoldInPowerPn" })
            Assert.Equal("1,234", Play.Get<Text>(label).text);
        Assert.Equal(Play.Find("_PostionStart").transform.position, Play.Find("Player").transform.position);
        // The enemy counter stays hidden in Adventure mode.
        Assert.False(Play.Find("EnemyNum").activeSelf);

        // Killer mode level index 1 spawns four enemies on the killermode2 map and starts the
        // player with two health.
        Enter(true, 1);
        Assert.Equal(1, Active("killermode2(Clone)"));
        Assert.Equal(4, Active("Enemy(Clone)"));
        Assert.Equal("X 4", Play.Get<Text>("EnemyNum/txtNumEnemy").text);
        Assert.Equal("X 2", Play.Get<Text>("HealthPlayer/txtHealth").text);
        Play.NoErrors();

        // Saved power and rotation levels past the configured entries take the last ones.
        Enter(false, 0, () => { Play.Storage.SetLevelForce(11); Play.Storage.setLevelRotateForce(11); });
        // Level 11 is past both configured lists, so the force and swing force come from each
        // list's last entry.
        Assert.Equal(Player.GetComponent<LevelController>()._ListLevelUp.Last().force, Player.luc);
        Assert.Equal(Player.GetComponent<RotateLevelPlayer>()._LevelUpdateRotation.Last().PlayerForce, Player.swingForce);
        Play.NoErrors();
    }

    [Fact]
    public void LaunchSwingsTheBarRunsSlowsInTheZoneAimsByTapAndJumpsWithBarTimesPower()
    {
        // Power level 3 is stored so the launch force can be checked against its multiplier.
        Enter(false, 0, () => Play.Storage.SetLevelForce(3));
        Image bar = Play.Get<Image>("_ImagePush");
        Play.Do("call GameController PointerDown_Click", "frames 40");
        // After 40 held frames the bar is past half but not full, so the value read below is a
        // partial fill.
        Assert.True(bar.fillAmount > 0.5f && bar.fillAmount < 1f);
        // Read before release because the bar's fill at release is what scales the force.
        float released = bar.fillAmount;
        Play.Do("call GameController PointerUp_Click", "frames 5");
        Assert.True(Play.Find("Player").transform.position.x > 0);
        // Power level 3 is 1.2 times the force; the bar scales it.
        Assert.Equal(1.2f * released, Player.luc, 3);

        // Entering the slow-motion zone slows time below 1 and shows the aim arrow.
        Play.Do("trigger PlayerController SLOWMOTION", "frames 1");
        Assert.True(Time.timeScale < 1);
        Assert.True(Play.Find("Arrow").activeSelf);
        // Left without aiming: arrow and input off until the zone is entered again.
        Play.Do("leave PlayerController SLOWMOTION", "frames 1", "mouse down 900 700 TouchScreen", "frames 1", "mouse up 900 700 TouchScreen", "frames 2");
        Assert.False(Play.Find("Arrow").activeSelf || Player.isFly);
        // Back in the zone, a tap at screen point (900, 700) aims, sets the player flying and
        // stops the run.
        Play.Do("trigger PlayerController SLOWMOTION", "frames 1", "mouse down 900 700 TouchScreen", "frames 1", "mouse up 900 700 TouchScreen", "frames 2");
        Assert.True(Player.isFly);
        Assert.False(Game._Player.isrun);
        Vector3 aim = Camera.main.ScreenToWorldPoint(new Vector3(900, 700, 0));
        // The aim's X force is the tapped point in world units, compared to three decimals.
        Assert.Equal(aim.x, Player.LevelUptoForceX, 3);

        Play.Do("call PlayerController PlayerAnimsetoff");
        // The expected launch velocity: X and Y aim times the force, Y boosted by 2.5, divided by
        // the time scale and times the fixed step. With Y aim 1, force 1.2, time scale 0.5 and
        // step 0.02 this gives 1 * 1.2 * 2.5 / 0.5 * 0.02 = 0.12. Only Y is compared, on body 8,
        // to two decimals.
        Vector2 expected = new Vector2(Player.LevelUptoForceX * Player.luc, Player.LevelUptoForceY * Player.luc * 2.5f) / Time.timeScale * Time.fixedDeltaTime;
        Assert.Equal(expected.y, Player._listRigi[8].velocity.y, 2);
        Assert.True(expected.y > 0);
        Assert.True(Player.isjumped);

        // Aimed below the player's row: Y force 1, X from the aim point.
        Play.Do("call GameController btnReStart_Click", "frames 1", "call GameController PointerDown_Click", "frames 40", "call GameController PointerUp_Click",
            "frames 5", "trigger PlayerController SLOWMOTION", "frames 1", "mouse down 900 60 TouchScreen", "frames 1", "mouse up 900 60 TouchScreen", "frames 2");
        Assert.True(Player.isFly);
        // The tuple compares both force components in one assertion.
        Assert.Equal((Camera.main.ScreenToWorldPoint(new Vector3(900, 60, 0)).x, 1f), (Player.LevelUptoForceX, Player.LevelUptoForceY));
        Play.NoErrors();
    }

    [Fact]
    public void InTheAirButtonsRotateOrSwingRopeIsGrabbedAndLetGoAndChooseJumpSwitchesPose()
    {
        // Jump slot 1 is stored as Frontflip before the level loads, so ChooseJump1 later applies
        // that pose.
        Enter(false, 0, () => Play.Storage._JumpTypeChoosed[1] = new TypeJump { _txtnameTypeJump = "Frontflip", _JumpState = PlayerController.JumpState.Frontflip });
        Play.Do("call GameController PlayerRotationLeft_ClickDown", "frames 2");
        // Before the launch the rotate button leaves body 4 without spin.
        Assert.Equal(0, Player._listRigi[4].angularVelocity);

        Launch();
        Play.Do("call GameController PlayerRotationLeft_ClickDown", "frames 5", "call GameController PlayerRotateLeft_clickUp", "frames 1");
        // In the air, holding rotate-left spins the upper right arm.
        Assert.True(Play.Get<Rigidbody2D>("PlayerController/ArmPlayerTopRight").angularVelocity > 0);

        Play.Do("collide PlayerController/HandLeft Rope_ladder/Segment3 5", "frames 1");
        GameObject left = Play.Find("PlayerController/HandLeft"), right = Play.Find("PlayerController/HandRight");
        Rigidbody2D segment = Play.Get<Rigidbody2D>("Rope_ladder/Segment3");
        // A grab adds a second hinge on each hand, and index 1 is that second one, tied to the
        // touched segment; both hands hold even though only the left touched.
        Assert.All(new[] { left, right }, h => Assert.Equal(segment, h.GetComponents<HingeJoint2D>()[1].connectedBody));
        Play.Do("call GameController PlayerRotationRight_clickDown", "frames 5", "call GameController PlayerRotationRight_clickUp", "frames 1");
        Assert.NotEqual(Vector2.zero, Play.Get<Rigidbody2D>("PlayerController/BodyTop").velocity);
        Play.Do("click btnOffHoldHand", "frames 1");
        // Letting go removes the grab hinge and leaves each hand its one base joint.
        Assert.All(new[] { left, right }, h => Assert.Single(h.GetComponents<HingeJoint2D>()));
        Assert.False(Player.isSwinging);
        // Held until the hand has left the rope: then another segment is grabbed.
        Play.Do("frames 30", "collide PlayerController/HandLeft Rope_ladder/Segment4 5", "frames 1");
        Assert.Single(left.GetComponents<HingeJoint2D>());
        // Leaving Segment3 and waiting 30 frames lets the next touch grab Segment4.
        Play.Do("leave PlayerController/HandLeft Rope_ladder/Segment3", "frames 30", "collide PlayerController/HandLeft Rope_ladder/Segment4 5", "frames 1");
        Assert.Equal(Play.Get<Rigidbody2D>("Rope_ladder/Segment4"), left.GetComponents<HingeJoint2D>()[1].connectedBody);
        Play.Do("click btnOffHoldHand", "frames 1");

        Play.Do("click ChooseJump1", "frames 1");
        Assert.Equal(PlayerController.JumpState.Frontflip, Player.CurrentStateJump);
        // The chosen Frontflip pose sets the first hinge's lower limit to 90 degrees and marks the
        // slot's button as picked.
        Assert.Equal(90f, Player._ListHingeJoin[0].limits.min);
        Assert.True(Play.Get<Image>("ChooseJump1/ThisImgClickChoosed").enabled);
        Play.NoErrors();
    }

    [Fact]
    public void HitsSoundFlashBleedRestartTheCountdownAndPadsTrapsTntAndStonesReact()
    {
        // Level index 2 holds the pads, trap, TNT crate, stone and rope pieces used below.
        Enter(false, 2);
        Launch();
        Play.Do("trigger PlayerController Platform", "frames 150");
        // Standing on a platform for 150 frames runs the restart timer past 1; a hard head hit
        // then sets it back near 0.
        Assert.True(Game.countimetimeCaculatorBeforeReStart > 1);
        Play.Do("collide PlayerController/Head Platform 40", "frames 1");
        Assert.True(Game.countimetimeCaculatorBeforeReStart < 0.1f);
        // The hit plays one of these sound effects, flashes the head sprite nearly opaque and
        // spawns one blood effect.
        Assert.Contains(SoundManager.LastPlayedSFX.name, new[] { "9931", "9932", "9937", "9938", "9940" });
        Assert.True(Play.Get<SpriteRenderer>("PlayerController/Head/SpriteChange").color.a > 0.9f);
        Assert.Equal(1, Active("Blood_Type2(Clone)"));

        Play.Do("collide PlayerController/InstepLeft BufferComponent 10", "frames 30");
        // The pad throws the player up at over 1000 units per second, and touching a trap takes
        // that speed away.
        Assert.True(Player._RigiPlayer.velocity.y > 1000);
        Play.Do("collide PlayerController/LegsLeftPlayerBot Trap 10", "frames 1");
        Assert.True(Player._RigiPlayer.velocity.y < 1000);
        // Once the pad's lock is over it launches again.
        Play.Do("frames 130", "collide PlayerController/InstepLeft BufferComponent 10", "frames 30");
        Assert.True(Player._RigiPlayer.velocity.y > 1000);

        // A soft knock leaves the crate; a hard one blows it up once.
        Play.Do("collide TNTBoom PlayerController/Head 5", "frames 1");
        Assert.True(Play.Find("TNTBoom").GetComponent<SpriteRenderer>().enabled);
        // Two hard knocks in one frame still give a single explosion: one particle clone and the
        // blast circle, with the crate gone 30 frames later.
        Play.Do("collide TNTBoom PlayerController/Head 10", "collide TNTBoom PlayerController/Head 10", "frames 1");
        Assert.Equal(1, Active("Particle(Clone)"));
        Assert.True(Play.Find("TNTBoom/BoomCircle").activeSelf);
        Play.Do("frames 30");
        Assert.False(Play.Find("TNTBoom").activeSelf);

        Play.Do("collide PlayerController/Head Circle_Stone 10", "collide PlayerController/Head Rope_ladder_truckle/Segment3 10", "frames 1");
        // A hit releases the stone into a dynamic body and turns gravity on for the pulley rope's
        // segment.
        Assert.Equal(RigidbodyType2D.Dynamic, Play.Get<Rigidbody2D>("Circle_Stone").bodyType);
        Assert.Equal(1, Play.Get<Rigidbody2D>("Rope_ladder_truckle/Segment3").gravityScale);
        Play.NoErrors();
    }

    [Fact]
    public void BloodSettingOffPoolsNoBlood()
    {
        // With the blood setting stored as 0, hard hits and traps spawn no blood effect.
        Enter(false, 0, () => Play.Storage.setEffectBlood(0));
        Launch();
        Play.Do("collide PlayerController/Head Platform 40", "collide PlayerController/BodyTop Trap 10", "frames 1");
        Assert.Equal(0, Active("Blood_Type2(Clone)"));
        Play.NoErrors();
    }

    [Fact]
    public void KillerModeShotgunAndHardHitsKillEnemiesAndTheLastDeathCompletesTheLevel()
    {
        Enter(true);
        // The shotgun is picked after the level has loaded, and the restart call makes the new
        // player carry it; 60 frames later a bullet is flying right.
        Play.Storage._ItemPlayeChoosed = PlayerController.ItemState.shortgun;
        Play.Do("call GameController btnReStart_Click", "frames 60");
        Rigidbody2D bullet = Play.Get<Rigidbody2D>("Bullet(Clone)");
        Assert.True(bullet.velocity.x > 0);

        Play.Do("collide killermode1(Clone)/8/Body Bullet(Clone) 6", "frames 1");
        Assert.True(Play.Get<Enemy_Stickman>("killermode1(Clone)/8").isdeath);
        // UnityEngine.Object's == reports a destroyed object as null, so this shows the bullet was
        // destroyed on the hit.
        Assert.True(bullet == null);
        // Killer level index 0 starts with three enemies (numbered 8, 9 and 10 under the map), so
        // one kill leaves X 2.
        Assert.Equal("X 2", Play.Get<Text>("EnemyNum/txtNumEnemy").text);

        // Too soft to kill.
        Play.Do("collide killermode1(Clone)/9/Body PlayerController/Head 0.5", "frames 1");
        Assert.Equal("X 2", Play.Get<Text>("EnemyNum/txtNumEnemy").text);
        Play.Do("collide killermode1(Clone)/9/Head PlayerController/Head 3", "frames 1");
        // A kill that leaves enemies alive does not complete the countdown; the third kill brings
        // the count to 0 and completes it.
        Assert.False(Play.Get<Coutin>("CountinPanel").isCompleted);
        Play.Do("collide killermode1(Clone)/10/Head PlayerController/BodyTop 3", "frames 1");
        Assert.Equal("X 0", Play.Get<Text>("EnemyNum/txtNumEnemy").text);
        Assert.True(Play.Get<Coutin>("CountinPanel").isCompleted);
        Play.NoErrors();
    }

    [Fact]
    public void KillerModeBulletKillsWhenNoPooledBloodIsFree()
    {
        Enter(true);
        Play.Storage._ItemPlayeChoosed = PlayerController.ItemState.shortgun;
        Play.Do("call GameController btnReStart_Click", "frames 60");
        // Five hard knocks between two enemies take the pool's ten blood copies.
        foreach (string part in new[] { "Body", "Head", "ArmRight", "ArmLeft", "LegRight" })
            Play.Do("collide killermode1(Clone)/8/" + part + " killermode1(Clone)/9/" + part + " 6");
        // All ten pooled blood copies are now active, so the bullet hit below has none free.
        Assert.Equal(10, Active("Blood_Type2(Clone)"));
        Rigidbody2D bullet = Play.Get<Rigidbody2D>("Bullet(Clone)");
        Play.Do("collide killermode1(Clone)/10/Body Bullet(Clone) 6", "frames 1");
        // The enemy still dies and the bullet is still destroyed with the blood pool used up.
        Assert.True(Play.Get<Enemy_Stickman>("killermode1(Clone)/10").isdeath);
        Assert.True(bullet == null);
        Play.NoErrors();
    }

    [Fact]
    public void WinShowsThePanelPaysAndCountsTheRewardUnlocksAndNextLevelLoadsTheNextMap()
    {
        // Starts on level index 1 (map2); each pass wins and moves to the next level.
        Enter(false, 1);
        for (int level = 1; level <= 2; level++)
        {
            int gold = Play.Storage.getGold();
            // Seeding with the level, drawing, then seeding again makes the next Range(0, 10) draw
            // give roll again, so the reward is known: 150 + level * roll, e.g. level 2 with roll
            // 7 gives 164.
            Random.InitState(level);
            int roll = Random.Range(0, 10);
            Random.InitState(level);
            Launch();
            Land(true);
            int reward = 150 + level * roll;
            Assert.True(Play.Find("PanelWin").activeSelf);
            Assert.Equal(gold + reward, Play.Storage.getGold());
            // The reward is added to the gold, and the high score follows the new gold total.
            Assert.Equal(gold + reward, Play.Storage.GetHighScore());
            // 400 frames let the win panel's counter reach the reward text.
            Play.Do("frames 400");
            Assert.Equal(reward.ToString(), Play.Get<Text>("PanelWin/_txtDolar").text);
            // The next level is stored as 1 on the win, and the level just won becomes 2 once Next
            // Level is pressed.
            Assert.Equal(1, Play.Storage.getLevelLockParkour(level + 1));

            Play.Do("click btnNextLevel", "frames 2");
            Assert.Equal(2, Play.Storage.getLevelLockParkour(level));
            Assert.Equal(level + 1, Play.Storage.Level);
            Assert.False(Play.Find("PanelWin").activeSelf);
            // Next Level hides the panel and puts the player controller back at the origin.
            Assert.Equal(Vector3.zero, Play.Find("PlayerController").transform.position);
        }
        // Two wins from map2 end on map4, with map3 no longer shown.
        Assert.Equal(1, Active("map4(Clone)"));
        Assert.Equal(0, Active("map3(Clone)"));
        Play.NoErrors();
    }

    [Fact]
    public void LoseShowsRestartAndRestartRebuildsPlayerAndMapObjectsAndKillerModeSpendsHealth()
    {
        Enter(false, 2);
        Launch();
        Transform stone = Play.Find("Circle_Stone").transform, box = Play.Find("boxScript").transform;
        Rigidbody2D segment = Play.Get<Rigidbody2D>("Rope_ladder/Segment2");
        // Start positions are saved so the restart can be checked to put each object back.
        Vector3 stoneAt = stone.position, boxAt = box.position, segmentAt = segment.transform.position;
        // A rope list with an empty slot: its links are held at start and again on restart.
        Rigidbody2D link = new GameObject("Link").AddComponent<Rigidbody2D>();
        new GameObject("Ropp3").AddComponent<Ropp3Src>()._ListTransForm = new[] { null, link.transform };
        Play.Do("collide PlayerController/Head Circle_Stone 10", "collide PlayerController/HandRight Rope_ladder/Segment2 5", "frames 1");
        // Each object is moved by hand, and the link made dynamic, so only the restart can restore
        // them.
        stone.position += Vector3.down;
        box.position += Vector3.right;
        segment.transform.position += Vector3.right;
        link.bodyType = RigidbodyType2D.Dynamic;
        // Held to show that the restart destroys this player and builds a new clone at the origin.
        GameObject oldPlayer = Play.Find("Player");
        Land(false);
        Assert.True(Play.Find("RestartPanel").activeSelf);
        Assert.False(Play.Find("PanelWin").activeSelf);

        Play.Do("click btnReStart", "frames 1");
        Assert.False(Play.Find("RestartPanel").activeSelf);
        Assert.True(Play.Find("btnStart").activeSelf);
        Assert.True(oldPlayer == null);
        Assert.Equal(Vector3.zero, Play.Find("Player(Clone)").transform.position);
        Assert.Equal(stoneAt, stone.position);
        Assert.Equal(RigidbodyType2D.Static, stone.GetComponent<Rigidbody2D>().bodyType);
        Assert.Equal(boxAt, box.position);
        Assert.Equal(segmentAt, segment.transform.position);
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, segment.constraints);
        // The stone is back to static, the rope segment fully frozen and the extra rope's link
        // static again, with its empty slot skipped.
        Assert.Equal(RigidbodyType2D.Static, link.bodyType);

        Enter(true);
        GameObject map = Play.Find("killermode1(Clone)");
        // Killer mode spends one health per restart on the same map: X 2 goes to X 1, then X 0.
        foreach (string health in new[] { "X 1", "X 0" })
        {
            Play.Do("call GameController btnReStart_Click", "frames 1");
            Assert.Equal(health, Play.Get<Text>("HealthPlayer/txtHealth").text);
            Assert.True(map.activeSelf);
        }
        // A restart at X 0 refills health to X 2 and swaps the map for a fresh clone with all
        // three enemies back.
        Play.Do("call GameController btnReStart_Click", "frames 1");
        Assert.Equal("X 2", Play.Get<Text>("HealthPlayer/txtHealth").text);
        Assert.False(map.activeSelf);
        Assert.Equal(1, Active("killermode1(Clone)"));
        Assert.Equal("X 3", Play.Get<Text>("EnemyNum/txtNumEnemy").text);
        Play.NoErrors();
    }

    [Fact]
    public void CameraZoomOutFollowsTheDraggedTargetBlocksLaunchAndZoomsBackOnThePlayer()
    {
        Enter(false);
        Camera camera = Camera.main;
        ProCamera2D pro = camera.GetComponent<ProCamera2D>();
        Play.Do("click UIZoom", "frames 1");
        // Zooming out sets the size to 35, shows the camera controls and makes the draggable
        // Target the only camera target.
        Assert.Equal(35, camera.orthographicSize);
        Assert.True(Play.Find("UICameraControl").activeSelf);
        Assert.Equal(Play.Find("Target").transform, pro.CameraTargets.Single().TargetTransform);
        // A 128-pixel drag to the right moves the Target to positive x.
        Play.Do("mouse down 500 300", "frames 1", "mouse down 628 300", "frames 5", "mouse up 628 300", "frames 1");
        Assert.True(Play.Find("Target").transform.position.x > 0);
        Play.Do("call GameController PointerDown_Click", "frames 10", "call GameController PointerUp_Click", "frames 5");
        // While zoomed out the launch button does not start the run.
        Assert.False(Game._Player.isrun);

        Play.Do("click UIZoom", "frames 1");
        Assert.Equal(20, camera.orthographicSize);
        Assert.Equal(Player.transform, pro.CameraTargets.Single().TargetTransform);
        // Zooming back sets size 20, follows the player again and returns the Target to the
        // origin.
        Assert.Equal(Vector3.zero, Play.Find("Target").transform.position);
        // Once the bar is pressed the zoom button does nothing.
        Play.Do("call GameController PointerDown_Click", "frames 2", "click UIZoom", "frames 1");
        Assert.Equal(20, camera.orthographicSize);
        Assert.False(Play.Find("UICameraControl").activeSelf);
        Play.NoErrors();
    }

    [Fact]
    public void SimulatorRestartShowsItsCanvasAndActionLaunchesWithTheSlidersAndShowsMaxima()
    {
        // The variable is set only around Enter and cleared at once, so the setting is read while
        // the level loads and later tests start without it.
        System.Environment.SetEnvironmentVariable("GAME_SIMULATOR", "1");
        Enter(false);
        System.Environment.SetEnvironmentVariable("GAME_SIMULATOR", null);
        Play.Do("call GameController ReStartScene", "frames 1");
        Assert.True(Play.Find("SimulatorCanvas").activeSelf);
        Assert.False(Play.Find("btnStart").activeSelf);
        Play.Do("call SimulatorCanvas/YForce set_value 30", "call SimulatorCanvas/XForce set_value 70",
            "call SimulatorCanvas/Distance set_value 10", "click btnAction", "frames 1");
        // The three slider values reach the player's X force, Y force and distance, and the action
        // starts the run.
        Assert.Equal(new[] { 70f, 30f, 10f }, new[] { Player.xforce, Player.yforce, Player.DistanceSimulator });
        Assert.True(Game._Player.isrun);
        // The jump comes once the player is more than 11 units past the distance.
        Play.Do("frames 21");
        // After 21 frames the player is not flying yet; two frames more and it is.
        Assert.False(Player.isFly);
        Play.Do("frames 2");
        Assert.True(Player.isFly);
        Play.Find("Player(Clone)").transform.position = new Vector3(40, 12, 0);
        Play.Do("frames 1");
        // Moving the player to (40, 12) updates the maxima labels, each with one decimal.
        Assert.Equal("Ymax: 12.0", Play.Get<Text>("YMax").text);
        Assert.Equal("Xmax: 40.0", Play.Get<Text>("Xmax").text);
        Play.NoErrors();
    }

    [Fact]
    public void AdsShowOnEveryWinAndEverySecondRestartButNotWithinTheirInterval()
    {
        Enter(false);
        // Counted from the current total so earlier ads do not matter.
        int shown = AdNetwork.Ad.ShownCount;
        Play.Do("call GameController btnReStart_Click", "frames 1");
        // The first restart shows no ad and the second shows one.
        Assert.Equal(shown, AdNetwork.Ad.ShownCount);
        Play.Do("call GameController btnReStart_Click", "frames 1");
        Assert.Equal(shown + 1, AdNetwork.Ad.ShownCount);
        // Two more restarts back to back fall within the interval, so no ad shows even on the
        // second.
        Play.Do("call GameController btnReStart_Click", "call GameController btnReStart_Click", "frames 1");
        Assert.Equal(shown + 1, AdNetwork.Ad.ShownCount);

        // 1600 frames pass the interval, so the win shows an ad.
        Play.Do("frames 1600");
        Launch();
        Land(true);
        Assert.Equal(shown + 2, AdNetwork.Ad.ShownCount);
        Play.NoErrors();
    }
}
