/*
 * Drives the race scene frame by frame and checks positions, HUD text, log lines and saved prefs.
 * Until repeats typed commands until a condition holds or a round cap is reached, and Race,
 * PastTutorial, Win and PerfectJump build on it to reach points in a race: the countdown's go,
 * past the tilt tutorial, or the finish. Most tests then check objects by name through Find and
 * At, and end with Clean, which fails on any script error or any "Error:" line in the log.
 * Relaunching with Host.Launch keeps the data folder, so a second run sees what the first one
 * saved.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RaceTests
{
    static GameObject Find(string name) => GameObject.Find(name);
    /// <summary>
    /// At reads the transform directly, so it throws if no object has that name; absence is checked
    /// through Find returning null instead.
    /// </summary>
    static Vector3 At(string name) => Find(name).transform.position;
    static string Show(string name) => Play.Type("show " + name);

    /// <summary>Plays frame by frame, typing the commands each time, until done (a minute at most).</summary>
    static void Until(Func<bool> done, params string[] each)
    {
        // The condition is checked before each round, and one round types every given command. The
        // default of one 0.02-second wait per round gives 3600 × 0.02 = 72 seconds of play before
        // the cap.
        for (int i = 0; i < 3600 && !done(); i++)
            Play.Type(each.Length > 0 ? each : new[] { "wait 0.02" });
        // A loop that hits the cap without done becoming true fails the test here instead of
        // letting later asserts run on the wrong state.
        Assert.True(done());
    }

    /// <summary>A fresh race, played on until the countdown's go.</summary>
    static void Race()
    {
        Play.Fresh("race");
        // GOSOUND is the sound logged when the countdown reaches go, which
        // RaceStartsAfterLoadingPreviewFadeAndCountdown checks.
        Until(() => Play.Logged("Sound: GOSOUND"));
    }

    /// <summary>Runs to the tilt tutorial and tilts to go on.</summary>
    static void PastTutorial(params string[] each)
    {
        Until(() => Find("TiltTutorial") != null, each);
        // A tilt of 0.3 clears the tutorial, as TiltTutorialStopsTheRiderUntilATilt shows, and
        // tilt 0 sets the input back to level before play goes on.
        Play.Type("tilt 0.3", "tilt 0");
    }

    /// <summary>Pushes all the way and wins the race.</summary>
    static void Win()
    {
        PastTutorial("click btn_Push", "wait 0.1");
        // Pushes with 0.2-second waits until the win effect appears; a race that does not reach it
        // within the cap fails in Until.
        Until(() => Find("LevelSucessfullEffect") != null, "click btn_Push", "wait 0.2");
    }

    /// <summary>No script threw and nothing was logged as an error.</summary>
    static void Clean()
    {
        Assert.Empty(Engine.Errors);
        // Also fails if the game logged an error line without throwing.
        Assert.False(Play.Logged("Error:"));
    }

    /// <summary>
    /// Single throws unless the group has exactly one child, so this both checks that one child was
    /// kept and returns its name.
    /// </summary>
    static string Kept(string group) => Find(group).transform.Cast<Transform>().Single().name;

    [Fact]
    public void RaceStartsAfterLoadingPreviewFadeAndCountdown()
    {
        Play.Fresh("race");
        Assert.Contains("LoadingBackground alpha=1", Show("FakeLoading"));
        Assert.Contains("Tutorial Level : Get familiar with the controls!", Show("player_Preview_HUD"));
        // The preview runs at 25 a second, whatever the frame rate.
        Vector3 from = At("Player");
        Play.Type("wait 0.25");
        // At 25 units a second, 0.25 seconds moves the preview about 6.25 units, which the range
        // of 6 to 6.3 allows for.
        Assert.InRange(Vector3.Distance(from, At("Player")), 6f, 6.3f);
        string hud = Show("Hud");
        // Splitting on "AIHorsebar" gives one more piece than it has matches, so 4 means four
        // rival bars, one for each AINPC.
        Assert.Equal(4, hud.Split("AIHorsebar").Length - 1);
        Assert.Equal("MapPoints0", Kept("MiniMap"));
        Assert.Equal("WrongWay0", Kept("WrongWayTriggers"));
        Assert.Equal(4, Engine.Objects.Count(o => o.name == "AINPC"));
        // Five horses, five skins.
        Assert.Equal(5, Engine.Objects.Where(o => o.name == "Pony").Select(o => o.GetComponent<SkinnedMeshRenderer>().material.name).Distinct().Count());
        Assert.Equal("pony1", Find("Player").transform.Find("EmptyBody").Find("Pony").GetComponent<SkinnedMeshRenderer>().material.name);

        Play.Type("wait 0.75");
        Assert.True(At("Player").z > -40f, "the preview runs the player towards its stall");
        Play.Type("click btn_Skip", "wait 0.6");
        // Skipping puts the player at (-6, 0, 0) and starts the countdown, while the push button
        // stays hidden until go.
        Assert.Equal(new Vector3(-6f, 0f, 0f), At("Player"));
        Assert.Null(Find("player_Preview_HUD"));
        Assert.True(Play.Logged("Sound: THREE"));
        Assert.Contains("btn_Push alpha=0 (button off)", Show("Hud"));
        Play.Type("wait 3.5");
        Assert.True(Play.Logged("Sound: GOSOUND") && Play.Logged("progression Start"));
        // The preview only loads the interstitial that the race start shows.
        Assert.True(Play.Logged("Ad: interstitial requested"));
        // Exactly one interstitial is shown in the whole run, at the race start.
        Assert.Equal(1, Engine.Log.Count(l => l == "Ad: interstitial shown"));
        Assert.Contains("btn_Push alpha=1 (button)", Show("Hud"));
        // Right after go the speed text begins with 15.
        Assert.Contains("text=\"15", Show("CurrentSpeed"));
        Assert.Contains("state=Run", Show("Player"));
        Clean();
    }

    [Fact]
    public void RacingPushPullKicksWrongWayPause()
    {
        Race();
        Play.Type("click btn_Pause", "wait 1");
        Assert.Contains("btn_Resume", Show("PauseMenu"));
        float z = At("Player").z;
        Play.Type("wait 1");
        // While paused, the player's z position does not change over a full second.
        Assert.Equal(z, At("Player").z);
        Play.Type("click btn_Resume", "wait 0.5");
        Assert.Null(Find("PauseMenu"));
        Assert.True(At("Player").z > z);

        Play.Type("click btn_Pull");
        Assert.Contains("state=SlowRun", Show("Player"));
        // Pull slows the horse and fills the speed bar to 0.25, and push removes the fill.
        Assert.Contains("fill=0.25", Show("SpeedBar"));
        Play.Type("click btn_Push");
        Assert.Contains("state=FastRun", Show("Player"));
        Assert.DoesNotContain("fill", Show("SpeedBar"));
        // Passing the rivals ahead, each rider kicks: sparks, and the horse slows.
        Until(() => Find("SparksExplosion") != null);
        Play.Type("wait 0.5");
        Assert.Contains("fill", Show("SpeedBar"));
        Assert.All(Engine.Objects.Where(o => o.name.StartsWith("AIHorsebar")), bar => Assert.True(bar.GetComponent<UnityEngine.UI.Scrollbar>().value > 0f));

        PastTutorial();
        Play.Type("tilt -1");
        Until(() => !Show("WrongWay").Contains("image=off"));
        // A full tilt left takes the player past x = -9 into the wrong-way area, and tilting right
        // brings the image back to off.
        Assert.True(At("Player").x < -9f);
        Play.Type("tilt 1");
        Until(() => Show("WrongWay").Contains("image=off"));
        Clean();
    }

    /// <summary>Steers out of the lane around the hurdle, which counts as a perfect jump.</summary>
    static void PerfectJump()
    {
        Play.Type("click btn_Push");
        PastTutorial("click btn_Push", "wait 0.1");
        // Pushes until the player is past z = 45, then steers left past x = -7.5 to go around the
        // hurdle and waits for the cheers.
        Until(() => At("Player").z > 45f, "click btn_Push", "wait 0.02");
        Play.Type("tilt -0.5");
        Until(() => At("Player").x < -7.5f);
        Play.Type("tilt 0");
        Until(() => Play.Logged("Sound: CHEERS"));
    }

    [Fact]
    public void PerfectJumpCheersCountsAndKeepsTheLevelsBestStars()
    {
        Race();
        PerfectJump();
        Assert.Contains("text=\"1\"", Show("ExcellentJumpsResult"));
        Assert.Contains("state=PerfectJump", Show("PerfectJump"));
        Assert.NotNull(Find("JumpSucessEffect"));
        Assert.Equal(1, Find("Manager").GetComponent<StarsManager>().PerfectJumpCount);
        Assert.False(Play.Logged("BOOS"));
        // LevelsStars is saved as a comma list with level 1 first, here holding 1 star.
        Assert.StartsWith("1,", PlayerPrefs.GetString("LevelsStars", ""));

        // Another run on the same data: one perfect jump lowers no better best.
        Host.Launch("race");
        Until(() => Play.Logged("Sound: GOSOUND"));
        UserPrefs.LevelsStars[0] = 2;
        PerfectJump();
        Assert.StartsWith("2,", PlayerPrefs.GetString("LevelsStars", ""));
        Clean();
    }

    [Fact]
    public void HurdleHitBoxesDashBoardAndRivalJumpSpeed()
    {
        Play.Fresh("race");
        UserPrefs.currentLevel = 5;
        // Reloading the scene after setting currentLevel makes the race build for level 5.
        SceneManager.LoadScene("Race");
        Until(() => Play.Logged("Sound: GOSOUND"));
        AINPC rival = Engine.Objects.First(o => o.name == "AINPC").GetComponent<AINPC>();
        float speed = rival.MoveSpeed;
        Until(() => rival.GetComponent<Animator>().CurrentState == "Jump");
        // A rival moves at speed 8 while its animator is in Jump, and its earlier speed comes back
        // once it is running again.
        Assert.Equal(8f, rival.MoveSpeed);
        Until(() => rival.GetComponent<Animator>().CurrentState == "Run");
        Assert.Equal(speed, rival.MoveSpeed);

        PastTutorial();
        Until(() => Find("Sparks") != null);
        Until(() => Play.Logged("Sound: BOOS"));
        // Hitting the hurdle gives sparks and boos and logs BREAKABLE 0; by z = 112 every falling
        // box and the dash board rest at y = 0.
        Assert.True(Play.Logged("Sound: BREAKABLE 0"));
        Until(() => At("Player").z > 112f);
        Assert.All(Find("FallingBoxes").GetComponentsInChildren<Rigidbody>(), box => Assert.Equal(0f, box.position.y));
        Assert.Equal(0f, At("DashBoard").y);
        Clean();
    }

    [Fact]
    public void TiltTutorialStopsTheRiderUntilATilt()
    {
        Race();
        Until(() => Find("TiltTutorial") != null);
        Assert.Contains("Tilt your device", Show("TiltTutorial"));
        float z = At("Player").z;
        Play.Type("wait 1");
        // While the tutorial shows, the rider does not move for a full second, and a tilt of 0.3
        // clears it and starts it moving again.
        Assert.Equal(z, At("Player").z);
        Play.Type("tilt 0.3", "wait 0.5");
        Assert.Null(Find("TiltTutorial"));
        Assert.True(Play.Logged("TiltSuccess"));
        Assert.True(At("Player").z > z);
        Clean();
    }

    [Fact]
    public void WinningFirstCompletesTheLevel()
    {
        Race();
        // rateCount 2 and DoubleBetMode are set before the win so that completion logs the mode,
        // brings up rate-us and saves doubleBetModeTime.
        Variables.rateCount = 2;
        Variables.currentModeType = Variables.ModeType.DoubleBetMode;
        Win();
        Assert.Contains("You win!", Show("LevelSucessfullEffect"));
        Play.Type("wait 5.1");
        Assert.True(Play.Logged("LevelComplete:DoubleBetMode"));
        Assert.NotNull(GameObject.FindWithTag("RateUsConfirmation"));
        Assert.NotEqual("", PlayerPrefs.GetString("doubleBetModeTime", ""));
        Assert.Contains("state=Win", Show("Player"));
        Play.Type("wait 2");
        // Two seconds after the win state, the player has come to a full stop.
        Assert.Equal(0f, Find("Player").GetComponent<PlayerController>().translateSpeed);
        // The HUD went at the finish, so a push sends the stopped horse nowhere.
        Play.Type("click btn_Push", "wait 1");
        Assert.Equal(0f, Find("Player").GetComponent<PlayerController>().translateSpeed);
        Clean();
    }

    [Fact]
    public void FinishingBehindOffersARevive()
    {
        Race();
        PastTutorial();
        Until(() => Find("Revive") != null);
        // The revive countdown starts at 10 and reads 8 after two seconds.
        Assert.Contains("CountDown text=\"10\"", Show("Revive"));
        Play.Type("wait 2");
        Assert.Contains("CountDown text=\"8\"", Show("Revive"));
        Play.Type("click btn_Revive", "wait 0.6");
        Assert.True(Play.Logged("Ad: rewarded video shown"));
        Assert.Null(Find("Revive"));
        // Reviving after the rewarded video puts the player back at the stall and every rival at z
        // = 0, and a new countdown logs a second GOSOUND.
        Assert.Equal(new Vector3(-6f, 0f, 0f), At("Player"));
        Assert.All(Engine.Objects.Where(o => o.name == "AINPC"), npc => Assert.Equal(0f, npc.transform.position.z));
        Play.Type("wait 3.1");
        Assert.Equal(2, Engine.Log.Count(l => l == "Sound: GOSOUND"));
        Clean();
    }

    [Fact]
    public void ReviveTimeOutFailsTheLevel()
    {
        Race();
        PastTutorial();
        Until(() => Find("Revive") != null);
        Play.Type("wait 10.1");
        // Without a tap the revive panel closes after ten seconds, and the lose state and fail
        // event follow 2.6 seconds later.
        Assert.Null(Find("Revive"));
        Play.Type("wait 2.6");
        Assert.Contains("state=Lose", Show("Player"));
        Assert.True(Play.Logged("progression Fail"));
        Clean();
    }

    [Fact]
    public void CameraShakesFollowsClosesUpAndPlacesTheTarget()
    {
        Play.Fresh("race");
        Transform shaker = Find("Shaker").transform, body = Find("CameraBody").transform;
        Assert.NotEqual(Vector3.zero, shaker.localPosition);
        Play.Type("wait 1.1");
        // The shaker is offset at the start and has settled to zero 1.1 seconds later; layer 12 is
        // culled beyond 50 units.
        Assert.Equal(Vector3.zero, shaker.localPosition);
        Assert.Equal(50f, Camera.main.layerCullDistances[12]);
        Until(() => Play.Logged("Sound: GOSOUND"));
        Assert.Equal(6f, Variables.cameraDistance);
        Play.Type("wait 1.5");
        Assert.True(Variables.cameraDistance > 7f);
        // The camera trails the player by cameraDistance on z, to within 0.5, and that distance
        // grows from 6 at go to over 7 within 1.5 seconds.
        Assert.Equal(At("Player").z - Variables.cameraDistance, At("Main Camera").z, 0.5f);
        PastTutorial("click btn_Push", "wait 0.1");
        // The close-up moves the camera body forward past 2.9 and then back to exactly 0.
        Until(() => body.localPosition.z > 2.9f);
        Until(() => body.localPosition.z == 0f);
        Play.Type("mouse 400 100");
        // A mouse position moves the target away from its default of (0, 0, 10) and places it
        // ahead of the camera.
        Assert.NotEqual(new Vector3(0f, 0f, 10f), At("Target"));
        Assert.True(At("Target").z > At("Main Camera").z);
        // Through the finish, quicker than a switch, the camera still comes back to rest.
        Until(() => At("Main Camera").z > 203f, "click btn_Push", "wait 0.1");
        Play.Type("wait 0.5");
        Assert.Equal(Vector3.zero, body.localPosition);
        Clean();
    }

    [Fact]
    public void SceneEffectsPlay()
    {
        Play.Fresh("race");
        Play.Type("wait 1.6");
        Assert.Contains("LoadingBackground alpha=0", Show("FakeLoading"));
        Assert.DoesNotContain("alpha=1", Show("btn_Skip"));
        // After 1.6 seconds the loading cover has faded out and the skip button is no longer
        // opaque; the terrain's first splat texture is snow.
        Assert.Equal("snow", Find("Terrain").GetComponent<Terrain>().terrainData.splatPrototypes[0].texture.name);
        Vector3 chain = Find("Chain").transform.localEulerAngles, bird = At("Bird1");
        Until(() => Play.Logged("Sound: GOSOUND"));
        Assert.NotEqual(chain, Find("Chain").transform.localEulerAngles);
        Win();
        Assert.True(At("Bird1").y > bird.y);
        Assert.True(Find("Spectator").GetComponent<NavMeshAgent>().isStopped);
        Assert.False(Find("Barrier").GetComponent<NavMeshObstacle>().enabled);
        // At the win the birds have risen, the spectator is stopped and the barrier obstacle is
        // off; the snow stays about 7 units ahead of the player on z.
        Assert.Equal(At("Player").z + 7f, At("Snow").z, 1f);
        Assert.Contains(Engine.Objects.Where(o => o.name == "SparksExplosion"), o => !o.GetComponent<ParticleSystem>().isPlaying);
        Until(() => Find("LevelComplete") == null);
        // Once the level-complete object has gone, the ribbon has moved below y = 100 and the
        // horse's body has risen above 0.3.
        Assert.True(Find("Ribbon").GetComponent<RectTransform>().anchoredPosition.y < 100f);
        Assert.True(Find("Player").transform.Find("EmptyBody").localPosition.y > 0.3f);
        Play.Type("wait 2");
        Assert.Null(Find("Birds"));
        Clean();
    }

    [Fact]
    public void LowMemoryDeviceLowersGraphics()
    {
        // A memory figure of 1024 lowers the far plane to 120, layer 12 culling to 30 instead of
        // 50, turns off shadows and removes the birds.
        Play.Fresh("race", "1024");
        Play.Type("wait 0.1");
        Assert.Equal(120f, Camera.main.far);
        Assert.Equal(30f, Camera.main.layerCullDistances[12]);
        Assert.Equal(LightShadows.None, Find("Directional Light").GetComponent<Light>().shadows);
        Assert.Null(Find("Birds"));
        Clean();
    }

    [Fact]
    public void EliminationRaceKeepsTheLastGroups()
    {
        Play.Fresh("race");
        Variables.currentModeType = Variables.ModeType.EliminationMode;
        SceneManager.LoadScene("Race");
        Play.Type("wait 0.1");
        // Elimination mode keeps the minimap and wrong-way group numbered 24, where the normal
        // race keeps group 0.
        Assert.Equal("MapPoints24", Kept("MiniMap"));
        Assert.Equal("WrongWay24", Kept("WrongWayTriggers"));
        Assert.Contains("Maintain top position", Show("PreviewHint"));
        Until(() => Play.Logged("LevelStart:EliminationMode"));
        Clean();
    }
}
