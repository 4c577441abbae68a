/*
 * Drives a loaded level through frames and checks what a player would see: the start gate and
 * tutorial, the countdown timer, touch steering, power jumps, death, the older player component,
 * the Higher and mega-jump buttons, stabilizing and finishing at the portal. Each test sets stored
 * preferences first, then loads the level or calls Play, moves time forward with Host.Frame or
 * Host.Play, and injects taps and touches before asserting. The three properties below are
 * recomputed on each read, so every assert sees the state of the latest frame.
 */
using UnityEngine;
using Xunit;

// Jobs 24-35: playing a level.
public class LevelTests : GameTest
{
    /// <summary>
    /// Number of lit bullets; tests compare it before and after a flip or a landing to count power
    /// jumps gained or spent.
    /// </summary>
    private static int Lit => Scenes.Lit();
    private static Texture HigherTexture => Find("GUIButton_Higher").guiTexture.texture;
    /// <summary>
    /// A height of -0.13 is what the tests expect once the restart button has been brought into
    /// view.
    /// </summary>
    private static float RestartY => Find("b_Restart").transform.position.y;

    /// <summary>
    /// Setting s1Tutorial to 1 before loading makes the tutorial appear, and the test then checks
    /// it was cleared to 0. Until TapToContinue is tapped, time scale is 0 and the GUI camera stays
    /// off.
    /// </summary>
    [Fact]
    public void Level_start_shows_number_and_bullets_then_waits_for_a_tap_and_shows_the_tutorial_once()
    {
        PlayerPrefs.SetInt("s1Tutorial", 1);
        Load("s1");
        // One frame is needed before the level number, bullet count and stored current level can
        // be read.
        Host.Frame();
        Assert.Equal(("1", 3, 0f, "s1"), (Scenes.Drawn(Find("LevelNum")), Lit, Time.timeScale, PlayerPrefs.GetString("CURRENTLVL")));
        Assert.False(Find("CameraGUI").camera.enabled);
        Tap("TapToContinue");
        Assert.Equal(1f, Time.timeScale);
        // By 0.6 seconds the tutorial is up: time is nearly frozen, the GUI object is gone and the
        // GUI camera is on.
        Host.Play(0.6f);
        Assert.Equal((true, 0, false), (Find("CameraGUI").camera.enabled, PlayerPrefs.GetInt("s1Tutorial"), (bool)Find("GUI")));
        Assert.True(Time.timeScale < 0.001f && Find("kinoramka1"));
        // Tapping the tutorial restores time scale 1, brings the GUI back and removes the tutorial
        // object.
        Tap("Tutorial(Clone)");
        Assert.Equal((1f, true, false), (Time.timeScale, (bool)Find("GUI"), (bool)Find("Tutorial(Clone)")));
        // A later Play must find no tutorial, matching the flag cleared to 0 above.
        Play();
        Assert.Null(Find("Tutorial(Clone)"));
    }

    /// <summary>
    /// While the added tutorial sprite exists, time scale is 0 and GUI sits at y = 100; one tap
    /// restores scale 1 and y = 0 and removes the sprite.
    /// </summary>
    [Fact]
    public void Tutorial_sprite_freezes_the_level_until_tapped()
    {
        Play();
        Add(() => Scenes.Button<onClick_TutSprite>("tap", 0, 0, Scenes.Obj("tutorialSprite")));
        Assert.Equal((0f, 100f), (Time.timeScale, Find("GUI").transform.position.y));
        Tap("tap");
        Assert.Equal((1f, 0f, false), (Time.timeScale, Find("GUI").transform.position.y, (bool)Find("tutorialSprite")));
    }

    /// <summary>
    /// The clock starts at 1:30 and three playing seconds leave 1:27. The two paused seconds do not
    /// count, so four more playing seconds give 27 - 4 = 23, and after stopTimer the display stays
    /// at 23.
    /// </summary>
    [Fact]
    public void Timer_counts_down_from_the_level_time_and_stops_on_request()
    {
        PlayerPrefs.SetInt("s1Tutorial", 1);
        Load("s1");
        Tap("TapToContinue");
        Host.Play(0.6f);
        Tap("Tutorial(Clone)");
        Assert.Equal(("1", "30"), (Scenes.Drawn(Find("Minutes")), Scenes.Drawn(Find("Seconds"))));
        Host.Play(3);
        Assert.Equal(("1", "27"), (Scenes.Drawn(Find("Minutes")), Scenes.Drawn(Find("Seconds"))));
        Tap("guiButtonPause");
        Host.Play(2);
        Tap("guiButtonContinue");
        Host.Play(4);
        Assert.Equal("23", Scenes.Drawn(Find("Seconds")));
        Find("Minutes").SendMessage("stopTimer");
        Host.Play(2);
        Assert.Equal("23", Scenes.Drawn(Find("Seconds")));
    }

    /// <summary>
    /// Touches at height fraction 0.3 steer and those at 0.8 do not; x = 0.2 gives positive z spin
    /// and x = 0.8 gives less.
    /// </summary>
    [Fact]
    public void Touches_in_the_lower_part_spin_the_player_left_or_right()
    {
        Play();
        var body = Person.rigidbody;
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Began));
        Host.Play(0.1f);
        Assert.True(body.angularVelocity.z > 0);
        // Ending the left touch freezes the spin, and a new touch in the upper area must leave it
        // unchanged.
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Ended));
        float spin = body.angularVelocity.z;
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.8f), TouchPhase.Began));
        Host.Play(0.1f);
        Assert.Equal(spin, body.angularVelocity.z);
        Host.Frame(Host.Touch(ScreenAt(0.8f, 0.3f), TouchPhase.Began));
        Host.Play(0.1f);
        Assert.True(body.angularVelocity.z < spin);
        // An Ended phase in the upper area also stops the right-side spin begun at height 0.3,
        // which never got its own Ended.
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.8f), TouchPhase.Ended));
        spin = body.angularVelocity.z;
        Host.Play(0.1f);
        Assert.Equal(spin, body.angularVelocity.z);
    }

    /// <summary>
    /// A flip raises the bullets from 3 to 4 and starts the power-jump particles. The landing
    /// spends one and returns -10 + 800 + 600·cos 20° + 390 ≈ 1743.8, checked to one decimal.
    /// </summary>
    [Fact]
    public void A_flip_adds_a_power_jump_up_to_13_and_a_landing_bounces_and_spends_one()
    {
        Play();
        Scenes.Flip();
        Assert.Equal((4, true), (Lit, Find("ParticlesPowerJump").GetComponent<ParticleSystem>().isPlaying));
        Assert.Equal(-10 + 800 + 600 * (float)System.Math.Cos(20 * System.Math.PI / 180) + 390, Scenes.Land(), 1);
        Assert.Equal((3, true), (Lit, Person.GetComponent<AudioSource>().isPlaying));
        // With 13 stored, the next flip must not raise the count, so the landing leaves 12.
        // Landing with 1 left leaves 0 and switches the Higher texture to Zero.
        Person.SendMessage("setNumOfPowerJumps", 13);
        Scenes.Flip();
        Scenes.Land();
        Assert.Equal(12, Lit);
        Person.SendMessage("setNumOfPowerJumps", 1);
        Scenes.Land();
        Assert.Equal((0, Scenes.Zero), (Lit, HigherTexture));
    }

    /// <summary>
    /// A trigger with a die-tagged collider does three things: it moves the restart button to
    /// -0.13, swaps the character's second material to the Zero texture and plays the death
    /// particles. After that a landing returns -10 and a steering touch leaves the spin at 0. In a
    /// fresh Play, putting the rigidbody to sleep also brings restart into view after one frame.
    /// </summary>
    [Fact]
    public void A_die_trigger_kills_once_and_a_sleeping_body_shows_restart()
    {
        Play();
        var spike = Scenes.Obj("spike");
        spike.tag = "die";
        spike.AddComponent<BoxCollider>();
        Host.Trigger(Person, spike);
        Assert.Equal((-0.13f, Scenes.Zero, true), (RestartY, Person.transform.GetChild(0).renderer.materials[1].mainTexture, Find("ParticlesDie").GetComponent<ParticleSystem>().isPlaying));
        Assert.Equal(-10f, Scenes.Land());
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Began));
        Host.Play(0.1f);
        Assert.Equal(0f, Person.rigidbody.angularVelocity.z);
        Play();
        Person.rigidbody.Sleep();
        Host.Frame();
        Assert.Equal(-0.13f, RestartY);
    }

    /// <summary>
    /// Scenes.Player chooses which player component Play builds. The finally block puts
    /// personMoveIK_last back, so the swap cannot carry over into later tests that read the same
    /// static setting.
    /// </summary>
    [Fact]
    public void Older_player_variant_spins_flips_lands_and_dies_the_same_way()
    {
        Scenes.Player = typeof(personMoveIK_lastBACKUP);
        try
        {
            Play();
            // Here a right-side touch must give negative spin, and the upper-area Ended must
            // freeze it, as with the current component.
            Host.Frame(Host.Touch(ScreenAt(0.8f, 0.3f), TouchPhase.Began));
            Host.Play(0.1f);
            Assert.True(Person.rigidbody.angularVelocity.z < 0);
            Host.Frame(Host.Touch(ScreenAt(0.2f, 0.8f), TouchPhase.Ended));
            float spin = Person.rigidbody.angularVelocity.z;
            Host.Play(0.1f);
            Assert.Equal(spin, Person.rigidbody.angularVelocity.z);
            Scenes.Flip();
            Assert.Equal(4, Lit);
            Scenes.Land();
            Assert.Equal(3, Lit);
            var spike = Scenes.Obj("spike");
            spike.tag = "die";
            spike.AddComponent<BoxCollider>();
            Host.Trigger(Person, spike);
            // In this variant death is shown by the presence of guiButtonRestart_ rather than by
            // the restart height.
            Assert.NotNull(Find("guiButtonRestart_"));
            Assert.Equal(-10f, Scenes.Land());
        }
        finally { Scenes.Player = typeof(personMoveIK_last); }
    }

    /// <summary>
    /// Each tap on Higher toggles between two states. In the Disabled state a landing spends
    /// nothing (3 stays 3); in the Active state it spends one (3 becomes 2). After zero is sent,
    /// two taps leave the Zero texture.
    /// </summary>
    [Fact]
    public void Higher_button_toggles_spending_power_jumps_and_its_texture()
    {
        Play();
        Tap("GUIButton_Higher");
        Assert.Equal(Scenes.Disabled, HigherTexture);
        Scenes.Land();
        Assert.Equal(3, Lit);
        Tap("GUIButton_Higher");
        Assert.Equal(Scenes.Active, HigherTexture);
        Scenes.Land();
        Assert.Equal(2, Lit);
        Find("GUIButton_Higher").SendMessage("zero", 0);
        Tap("GUIButton_Higher");
        Tap("GUIButton_Higher");
        Assert.Equal(Scenes.Zero, HigherTexture);
        // The pjTouch button loads level 5, so the touches below can show which presses count.
        Add(() =>
        {
            var pj = Scenes.Obj("pjTouch", 0.9f, 0.5f);
            pj.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
            pj.AddComponent<touchButtonPJTexture>();
            pj.AddComponent<onClick_loadLevel>().lvlNum = 5;
        });
        // Beginning on the button and ending elsewhere, then beginning elsewhere and ending on it:
        // neither press counts, so the scene stays s1.
        Host.Frame(Host.Touch(ScreenAt(0.9f, 0.5f), TouchPhase.Began));
        Host.Frame(Host.Touch(ScreenAt(0.5f, 0.8f), TouchPhase.Ended));
        Host.Frame(Host.Touch(ScreenAt(0.5f, 0.8f), TouchPhase.Began));
        Host.Frame(Host.Touch(ScreenAt(0.9f, 0.5f), TouchPhase.Ended));
        Assert.Equal("s1", Scene);
        // While a press is held on it, Higher's green channel reads 1; releasing on the button
        // loads s5.
        Host.Frame(Host.Touch(ScreenAt(0.9f, 0.5f), TouchPhase.Began));
        Assert.Equal(1f, Find("GUIButton_Higher").guiTexture.color.g);
        Host.Frame(Host.Touch(ScreenAt(0.9f, 0.5f), TouchPhase.Ended));
        Assert.Equal("s5", Scene);
    }

    /// <summary>
    /// With one first-kind upgrade stored, mega1 sits at y = 0.75 and draws 1. A tap spends it: the
    /// count becomes 0, the button moves to -5, the particles start, and the next landing leaves x
    /// velocity 600. With none of the second kind stored, touching mega2 leaves its count at 0 and
    /// x velocity 0 after landing.
    /// </summary>
    [Fact]
    public void Mega_jump_buttons_spend_a_stored_upgrade_and_push_the_next_landing()
    {
        EncryptedPlayerPrefs.SetInt("_UPGRADE1_", 1);
        EncryptedPlayerPrefs.SetInt("_UPGRADE2_", 0);
        Play();
        Add(() =>
        {
            Scenes.Obj("MegajumpParticles").AddComponent<ParticleSystem>();
            Scenes.GuiButton<buttonMegaJump1>("mega1", 0.1f, 0.5f).GetComponent<buttonMegaJump1>().numOfJumpsDraw = Scenes.GuiDigits("count1", 0.1f, 0.6f);
            Scenes.GuiButton<buttonMegaJump2>("mega2", 0.3f, 0.5f).GetComponent<buttonMegaJump2>().numOfJumpsDraw = Scenes.GuiDigits("count2", 0.3f, 0.6f);
        });
        // One frame so the buttons read the stored counts before the first assert.
        Host.Frame();
        Assert.Equal((0.75f, "1"), (Find("mega1").transform.position.y, Scenes.Drawn(Find("count1"))));
        Tap("mega1");
        Host.Frame();
        Assert.Equal((0, -5f, "0", true), (EncryptedPlayerPrefs.GetInt("_UPGRADE1_"), Find("mega1").transform.position.y, Scenes.Drawn(Find("count1")), Find("MegajumpParticles").GetComponent<ParticleSystem>().isPlaying));
        Scenes.Land();
        Assert.Equal(600f, Person.rigidbody.velocity.x, 1);
        Find("mega2").SendMessage("touch");
        Scenes.Land();
        Assert.Equal((0, 0f), (EncryptedPlayerPrefs.GetInt("_UPGRADE2_"), Person.rigidbody.velocity.x));
    }

    /// <summary>
    /// Stabilize with the body at 90 degrees sets z spin to -1 and flashes powerJumpOff green,
    /// which is white again after 0.26 s. Pressing powerJumpOff with the body at 270 degrees brings
    /// spin to 0, within three decimals, after 0.1 s.
    /// </summary>
    [Fact]
    public void Stabilize_buttons_turn_the_player_upright_and_flash_green()
    {
        Play();
        Add(() =>
        {
            var stabilize = Scenes.Button<onClick_Stabilize>("stabilize", -6, 3).GetComponent<onClick_Stabilize>();
            stabilize.b_stabilize1 = Scenes.Button<onClick_buttonPowerJumpOff>("powerJumpOff", 6, 3);
            // b_stabilize2 refers to the stabilize button itself, so both fields are filled.
            stabilize.b_stabilize2 = stabilize.gameObject;
        });
        Person.transform.eulerAngles = new Vector3(0, 0, 90);
        Tap("stabilize");
        Assert.Equal((-1f, Color.green), (Person.rigidbody.angularVelocity.z, Find("powerJumpOff").GetComponent<SpriteRenderer>().color));
        Host.Play(0.26f);
        Assert.Equal(Color.white, Find("powerJumpOff").GetComponent<SpriteRenderer>().color);
        Person.transform.eulerAngles = new Vector3(0, 0, 270);
        Tap("powerJumpOff");
        Host.Play(0.1f);
        Assert.Equal(0f, Person.rigidbody.angularVelocity.z, 3);
    }

    /// <summary>
    /// A rock entering the portal does nothing. The player entering twice still finishes once: s1
    /// gets 2, s2 goes from -1 to 0, the GUI is removed, and a single interstitial request is
    /// recorded.
    /// </summary>
    [Fact]
    public void Reaching_the_portal_finishes_once_with_two_stars_and_unlocks_the_next_level()
    {
        PlayerPrefs.SetInt("s2", -1);
        Play();
        Host.Trigger(Scenes.Obj("Rock").AddComponent<BoxCollider>().gameObject, Find("Portal"));
        Host.Frame();
        Assert.Null(Find("FINISH(Clone)"));
        Host.Trigger(Person, Find("Portal"));
        Host.Frame();
        Host.Trigger(Person, Find("Portal"));
        Host.Frame();
        Assert.Equal((2, 0, false, true), (PlayerPrefs.GetInt("s1"), PlayerPrefs.GetInt("s2"), (bool)Find("GUI"), (bool)Find("FINISH(Clone)")));
        Assert.Equal(new[] { "ShowInterstitialOnGameOver" }, Find("MyAds").GetComponent<MyAds>().asked);
        Assert.True(Find("Portal").GetComponent<AudioSource>().isPlaying);
        // After 2.1 s the portal has faded to alpha 0. After 2 more seconds the shield collider is
        // off and the shield is above y = 0, and further touches neither move the camera in x nor
        // spin the body.
        Host.Play(2.1f);
        Assert.Equal(0f, Find("Portal").renderer.material.color.a);
        Host.Play(2);
        Assert.False(Find("PortalShield").collider.enabled);
        Assert.True(Find("PortalShield").transform.position.y > 0);
        var camera = Find("Main Camera").transform.position;
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.3f), TouchPhase.Began));
        Host.Play(1);
        Assert.Equal(camera.x, Find("Main Camera").transform.position.x);
        Assert.Equal(0f, Person.rigidbody.angularVelocity.z);
    }
}
