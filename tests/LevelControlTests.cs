using UnityEngine;
using Xunit;

// Jobs 30-35: finishing, leaving and controlling a level, hazards and switches.
public class LevelControlTests : GameTest
{
    /// <summary>
    /// The time limit is set between LoadScene and the first Frame, because that frame plays Start.
    /// Calling Load instead would play Start before the value could be changed. The 2.1 seconds
    /// played afterwards use up the single second before the person reaches the Portal.
    /// </summary>
    private static void FinishWithNoTimeLeft()
    {
        Host.LoadScene("s1");
        Find("Managers").GetComponent<counters>().lvlTime = 1;
        Host.Frame();
        Tap("TapToContinue");
        Host.Play(2.1f);
        Host.Trigger(Person, Find("Portal"));
        Host.Frame();
    }

    [Fact]
    public void Finish_without_time_left_gives_one_star_never_lowers_and_shows_the_time_in_timed_mode()
    {
        // Timed mode is what puts the time readout on screen: "Minutes" at height 0.8, reading "0"
        // and "00" once time has run out.
        PlayerPrefs.SetInt("TimedMode", 1);
        FinishWithNoTimeLeft();
        Assert.Equal((1, 0.8f), (PlayerPrefs.GetInt("s1"), Find("Minutes").transform.position.y));
        Assert.Equal(("0", "00"), (Scenes.Drawn(Find("Minutes")), Scenes.Drawn(Find("Seconds"))));
        // A stored score of 2 survives a second finish worth 1, so a finish only ever raises the
        // level's score.
        PlayerPrefs.SetInt("s1", 2);
        FinishWithNoTimeLeft();
        Assert.Equal(2, PlayerPrefs.GetInt("s1"));
    }

    /// <summary>
    /// Each call loads the level fresh and adds a next-level button at screen fractions 0.7, 0.8,
    /// so every case starts from a new scene.
    /// </summary>
    private static void Next(string level)
    {
        Load(level);
        Add(() => Scenes.GuiButton<onClick_buttonNextLvl>("next", 0.7f, 0.8f));
        Tap("next");
    }

    [Fact]
    public void Next_level_opens_the_next_one_and_from_11_on_only_when_bought_or_all_unlocked()
    {
        Next("s3");
        Assert.Equal("s4", Scene);
        // Level 12 is gated: with neither flag set, s11's next button goes to the level list
        // instead.
        Next("s11");
        Assert.Equal("sAllLevels", Scene);
        EncryptedPlayerPrefs.SetInt("_lvlBOUGHT_12", 1);
        Next("s11");
        Assert.Equal("s12", Scene);
        // The bought flag is cleared first, so this case shows that the unlock-all flag opens s12
        // on its own.
        EncryptedPlayerPrefs.SetInt("_lvlBOUGHT_12", 0);
        EncryptedPlayerPrefs.SetInt("_UNLOCKED_", 1);
        Next("s11");
        Assert.Equal("s12", Scene);
        Load("s3");
        Add(() => Scenes.GuiButton<onClick_buttonNextLvl>("next", 0.7f, 0.8f));
        // An unavailable button ignores the tap and drops to alpha 0.2.
        Find("next").SendMessage("setUnavailable");
        Tap("next");
        Assert.Equal(("s3", 0.2f), (Scene, Find("next").guiTexture.color.a));
    }

    [Fact]
    public void Pause_stops_the_level_and_continue_resumes_it()
    {
        Play();
        // The readout is captured after the 2.1 seconds of play, so any change later in the test
        // means the level clock is running.
        string seconds = Scenes.Drawn(Find("Seconds"));
        Tap("guiButtonPause");
        Assert.Equal((0f, 100f, true), (Time.timeScale, Find("GUI").transform.position.y, (bool)Find("PAUSE(Clone)")));
        // Two seconds pass at time scale 0 and the seconds readout does not change, so the clock
        // follows the time scale.
        Host.Play(2);
        Assert.Equal(seconds, Scenes.Drawn(Find("Seconds")));
        Tap("guiButtonContinue");
        Assert.Equal((1f, 0f, false), (Time.timeScale, Find("GUI").transform.position.y, (bool)Find("PAUSE(Clone)")));
        // A touch on the left part of the screen (0.2, 0.3) starts the person turning, with
        // positive z spin, once the game is running again.
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Began));
        Host.Play(1.1f);
        Assert.True(Person.rigidbody.angularVelocity.z > 0);
        Assert.NotEqual(seconds, Scenes.Drawn(Find("Seconds")));
    }

    [Fact]
    public void Restart_reloads_the_same_level_behind_the_loading_screen()
    {
        Play("s2");
        // The person is kept from before the restart, so NotSame can show that the reload builds a
        // new person object.
        var person = Person;
        Person.SendMessage("die");
        // The loading-screen height is recorded as the restart's load begins, so the watcher is
        // set after the death and before the tap.
        var loading = WatchLoading();
        Tap("b_Restart");
        Assert.Equal(("s2", 0.5f), (Scene, loading()));
        Assert.NotSame(person, Person);
    }

    [Fact]
    public void Holding_zoom_stops_the_player_and_shows_the_whole_level_at_slow_time()
    {
        Play();
        Add(() =>
        {
            // The zoom button is a sprite with a 2D box collider placed in the world at (6, -3),
            // so it is pressed by a touch at its screen point and not by Tap.
            var zoom = Scenes.Obj("zoom", 6, -3);
            zoom.AddComponent<SpriteRenderer>();
            zoom.AddComponent<BoxCollider2D>();
            zoom.AddComponent<onClick_buttonZoom>();
        });
        var press = Host.ScreenPointOf(Find("zoom"));
        Host.Frame(Host.Touch(press, TouchPhase.Began));
        Host.Play(5);
        var camera = Find("Main Camera").transform;
        // While the button is held, time runs at 0.2 and the camera pulls back to y 90, z -190 to
        // show the whole level.
        Assert.Equal((0.2f, 90f, -190f), (Time.timeScale, camera.position.y, camera.position.z));
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Began));
        Host.Play(0.5f);
        // While zoomed, a left-side touch gives the person no spin.
        Assert.Equal(0f, Person.rigidbody.angularVelocity.z);
        Host.Frame(Host.Touch(press, TouchPhase.Ended));
        Host.Frame();
        // The screen point is asked for again, in case the button's screen point has changed while
        // zoomed. The earlier point is still used for the releases.
        Host.Frame(Host.Touch(Host.ScreenPointOf(Find("zoom")), TouchPhase.Began));
        Host.Play(1.1f);
        // A release followed at once by a new press keeps slow time.
        Assert.Equal(0.2f, Time.timeScale);
        Host.Frame(Host.Touch(press, TouchPhase.Ended));
        Host.Play(1.1f);
        // After the final release and 1.1 seconds, time is back to 1 and the camera is back at z
        // -13, level with the person's height.
        Assert.Equal((1f, -13f, Person.transform.position.y), (Time.timeScale, camera.position.z, camera.position.y));
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Began));
        Host.Play(0.1f);
        Assert.True(Person.rigidbody.angularVelocity.z > 0);
    }

    [Fact]
    public void Camera_follows_with_a_sliding_offset_and_zooms_in_and_out()
    {
        Play();
        var camera = Find("Main Camera");
        Person.transform.position = new Vector3(1, 0, 0);
        Host.Play(5.1f);
        // With the person moved to x 1, the camera settles at x 2.5, that is 1.5 ahead of the
        // person, and y 0.
        Assert.Equal((2.5f, 0f), (camera.transform.position.x, camera.transform.position.y));
        // The camera's current z is passed as the argument. Zooming in ends at z -300 after 3.1
        // seconds, and zooming out ends at z -600 after 1.1 seconds.
        camera.SendMessage("moveCameraIN", camera.transform.position.z);
        Host.Play(3.1f);
        Assert.Equal(-300f, camera.transform.position.z);
        camera.SendMessage("moveCameraOUT", camera.transform.position.z);
        Host.Play(1.1f);
        Assert.Equal(-600f, camera.transform.position.z);
    }

    [Fact]
    public void Portal_shield_and_no_jump_collider_kill_the_person_only()
    {
        Play();
        // The rock is a plain box collider that is not the person. It is used to show that only
        // the person is killed.
        var rock = Scenes.Obj("Rock");
        rock.AddComponent<BoxCollider>();
        // colliderNoJump is given the person to watch, so a collision counts only when that object
        // is the one hitting it.
        Add(() => Scenes.Obj("noJump").AddComponent<colliderNoJump>().person = Person);
        Host.Trigger(rock, Find("PortalShield"));
        Host.Collide(rock, Find("noJump"));
        // b_Restart staying at -5 means nobody died. Its rise to -0.13 is what shows a death here.
        Assert.Equal(-5f, Find("b_Restart").transform.position.y);
        Host.Collide(Person, Find("noJump"));
        Assert.Equal(-0.13f, Find("b_Restart").transform.position.y);
        // Playing again reloads s1, so the second death is checked against a fresh level.
        Play();
        Host.Trigger(Person, Find("PortalShield"));
        Assert.Equal(-0.13f, Find("b_Restart").transform.position.y);
    }

    [Fact]
    public void Floor_switch_moves_the_shield_and_turns_green_ignoring_touches_for_a_second()
    {
        Play();
        var green = new Material();
        Add(() =>
        {
            var floorSwitch = Scenes.Obj("switch", 2, -4);
            floorSwitch.AddComponent<BoxCollider>();
            // playOnAwake is turned off so that isPlaying can only come from the switch being
            // stepped on.
            floorSwitch.AddComponent<AudioSource>().playOnAwake = false;
            var script = floorSwitch.AddComponent<button>();
            script.greenMat = green;
            script.portalShield = Find("PortalShield");
            Scenes.Obj("button", 2, -4, floorSwitch).AddComponent<MeshRenderer>();
        });
        var knob = Find("button");
        var original = knob.renderer.material;
        Host.Trigger(Person, Find("switch"));
        // A second trigger within a second leaves the same state as one trigger: knob at local y
        // 0.04, green, shield at -35.45 and sound playing.
        Host.Trigger(Person, Find("switch"));
        Assert.Equal((0.04f, green, -35.45f, true), (knob.transform.localPosition.y, knob.renderer.material, Find("PortalShield").transform.localPosition.y, Find("switch").GetComponent<AudioSource>().isPlaying));
        Host.Play(1.1f);
        // After a second has passed, a new trigger switches everything back: the original material
        // and the shield at local y 0.
        Host.Trigger(Person, Find("switch"));
        Assert.Equal((original, 0f), (knob.renderer.material, Find("PortalShield").transform.localPosition.y));
    }

    [Fact]
    public void Rate_us_switch_thanks_once_and_opens_the_review_page_after_a_moment()
    {
        Play();
        Material green = new Material(), thanks = new Material();
        Add(() =>
        {
            var rate = Scenes.Obj("rateUs", -2, -4);
            rate.AddComponent<BoxCollider>();
            var script = rate.AddComponent<buttonRateUs>();
            script.greenMat = green;
            script.thankYou = thanks;
            script.wallArrows = Scenes.Obj("wall");
            script.wallArrows.AddComponent<MeshRenderer>();
            Scenes.Obj("button", -2, -4, rate).AddComponent<MeshRenderer>();
        });
        Host.Trigger(Person, Find("rateUs"));
        Assert.Equal((green, thanks), (Find("button").renderer.material, Find("wall").renderer.material));
        Host.Play(1.4f);
        // Nothing opens within the first 1.4 seconds, even though the switch has already turned
        // green.
        Assert.Empty(Host.OpenedUrls);
        // The switch is triggered a second time, yet exactly one page is opened.
        Host.Trigger(Person, Find("rateUs"));
        Host.Play(3);
        Assert.Single(Host.OpenedUrls);
    }
}
