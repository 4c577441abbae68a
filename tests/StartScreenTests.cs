/*
 * Drives the splash and start screens and the scenes they open. It checks scene changes, stored
 * progress and settings, sound, the timed mode, the quit prompt, the link buttons and the demo
 * character. Preferences are set before Load so the screen finds them at start, and Scene gives
 * the current scene name after each step. Some tests use Add after loading to put extra buttons or
 * objects into the running screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// Jobs 1-9: the start screen.
public class StartScreenTests : GameTest
{
    /// <summary>
    /// The switch happens between 0.48 and 0.52 seconds after the splash is loaded.
    /// </summary>
    [Fact]
    public void Splash_loads_the_start_screen_after_half_a_second()
    {
        Host.LoadScene("sABanner");
        Host.Play(0.48f);
        Assert.Equal("sABanner", Scene);
        Host.Play(0.04f);
        Assert.Equal("sSTART", Scene);
    }

    [Fact]
    public void Start_screen_asks_for_the_home_screen_ad()
    {
        Load("sSTART");
        Assert.Equal(new[] { "ShowInterstitialOnHomeScreen" }, Find("MyAds").GetComponent<MyAds>().asked);
    }

    /// <summary>
    /// On a first run, SOUND -1 becomes 1 and TimedMode 1 becomes -1. s1 opens at 0 while s2 and
    /// s100 stay at -1, the AlreadyPlayed marker is written and 5 coins are stored. The value
    /// WatchLoading captured during the switch is 0.5.
    /// </summary>
    [Fact]
    public void New_game_on_first_run_stores_new_progress_and_opens_the_level_list()
    {
        PlayerPrefs.SetInt("SOUND", -1);
        PlayerPrefs.SetInt("TimedMode", 1);
        Load("sSTART");
        var loading = WatchLoading();
        Tap("guiButtonNewGame");
        Assert.Equal("sAllLevels", Scene);
        Assert.Equal(0.5f, loading());
        Assert.Equal("yes", PlayerPrefs.GetString("AlreadyPlayed"));
        Assert.Equal(new[] { 1, 0, -1, -1, -1 }, new[] { "SOUND", "s1", "s2", "s100", "TimedMode" }.Select(k => PlayerPrefs.GetInt(k)));
        Assert.Equal(5, Coins);
    }

    /// <summary>
    /// If the game was played before, New game goes to a confirmation scene first. Yes sets s1 to 0
    /// and s5 to -1 but keeps the 8 stored coins instead of 5.
    /// </summary>
    [Fact]
    public void New_game_played_before_asks_first_then_resets_progress_and_keeps_more_coins()
    {
        PlayerPrefs.SetString("AlreadyPlayed", "yes");
        PlayerPrefs.SetInt("s5", 2);
        EncryptedPlayerPrefs.SetInt("_ZEDS_", 8);
        Load("sSTART");
        Tap("guiButtonNewGame");
        Assert.Equal("sDialogNewGame", Scene);
        // One frame for the dialog scene before its Yes button is tapped.
        Host.Frame();
        Tap("guiButtonYes");
        Assert.Equal("sAllLevels", Scene);
        Assert.Equal(new[] { 0, -1 }, new[] { PlayerPrefs.GetInt("s1"), PlayerPrefs.GetInt("s5") });
        Assert.Equal(8, Coins);
    }

    /// <summary>
    /// The change is not immediate: the scene is still sSTART right after the tap and sAllLevels
    /// one frame later.
    /// </summary>
    [Fact]
    public void Continue_opens_the_level_list_a_frame_after_the_tap_once_played()
    {
        PlayerPrefs.SetString("AlreadyPlayed", "yes");
        Load("sSTART");
        Tap("guiButtonContinue");
        Assert.Equal("sSTART", Scene);
        Host.Frame();
        Assert.Equal("sAllLevels", Scene);
    }

    /// <summary>
    /// Before AlreadyPlayed is set, Continue shows alpha 0.2 and a tap leaves the scene unchanged.
    /// </summary>
    [Fact]
    public void Continue_is_faded_and_inert_before_the_first_game()
    {
        Load("sSTART");
        Assert.Equal(0.2f, Alpha("guiButtonContinue"));
        Tap("guiButtonContinue");
        Host.Play(0.1f);
        Assert.Equal("sSTART", Scene);
    }

    /// <summary>
    /// Each sound button removes itself and its partner takes its place. Tapping the one that
    /// exists turns sound off (-1, music stopped, volume 0) and then on again (1, playing, volume
    /// 1).
    /// </summary>
    [Fact]
    public void Sound_buttons_turn_sound_off_and_on_and_swap()
    {
        Load("sSTART");
        var music = Find("MUSIC").GetComponent<AudioSource>();
        Tap("guiButtonSound");
        Assert.Equal((-1, false, 0f), (PlayerPrefs.GetInt("SOUND"), music.isPlaying, AudioListener.volume));
        Assert.Null(Find("guiButtonSound"));
        Tap("guiButtonSoundOff");
        Assert.Equal((1, true, 1f), (PlayerPrefs.GetInt("SOUND"), music.isPlaying, AudioListener.volume));
        Assert.Null(Find("guiButtonSoundOff"));
    }

    /// <summary>
    /// The sprite button starts with the on sprite. Each tap swaps the sprite and flips SOUND and
    /// the music together.
    /// </summary>
    [Fact]
    public void Sound_sprite_button_swaps_its_sprite_and_the_music()
    {
        Load("sSTART");
        Sprite on = new Sprite(), off = new Sprite();
        Add(() => { var b = Scenes.Button<onClick_Sound>("sound", 3, 3).GetComponent<onClick_Sound>(); b.soundIsOnSprite = on; b.soundIsOffSprite = off; });
        var sprite = Find("sound").GetComponent<SpriteRenderer>();
        Assert.Same(on, sprite.sprite);
        Tap("sound");
        Assert.Equal((-1, false, 0f), (PlayerPrefs.GetInt("SOUND"), Find("MUSIC").GetComponent<AudioSource>().isPlaying, AudioListener.volume));
        Assert.Same(off, sprite.sprite);
        Tap("sound");
        Assert.Equal((1, true), (PlayerPrefs.GetInt("SOUND"), Find("MUSIC").GetComponent<AudioSource>().isPlaying));
        Assert.Same(on, sprite.sprite);
    }

    /// <summary>
    /// A second load of sSTART returns the same MUSIC object and leaves no object named Music. With
    /// SOUND at -1 the music stays stopped and the volume at 0.
    /// </summary>
    [Fact]
    public void Music_object_is_kept_across_loads_once_and_stays_stopped_when_sound_is_off()
    {
        PlayerPrefs.SetInt("SOUND", -1);
        Load("sSTART");
        var music = Find("MUSIC");
        Assert.False(music.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0f, AudioListener.volume);
        Load("sSTART");
        Assert.Same(music, Find("MUSIC"));
        Assert.Null(Find("Music"));
    }

    /// <summary>
    /// With too few levels done, the off button opens sDialogTimedMode. After s1 through s49 are
    /// set to 1 it sets TimedMode to 1; the on button then sets -1 and the off button comes back.
    /// </summary>
    [Fact]
    public void Timed_mode_buttons_need_levels_1_to_49_done_to_turn_on()
    {
        Load("sSTART");
        Assert.Null(Find("guiButtonTimedMode"));
        Tap("guiButtonTimedModeOff");
        Assert.Equal("sDialogTimedMode", Scene);
        // Reload after the dialog so the timed-mode buttons exist again.
        Load("sSTART");
        for (int i = 1; i <= 49; i++) PlayerPrefs.SetInt("s" + i, 1);
        Tap("guiButtonTimedModeOff");
        Assert.Equal(1, PlayerPrefs.GetInt("TimedMode"));
        Tap("guiButtonTimedMode");
        Assert.Equal(-1, PlayerPrefs.GetInt("TimedMode"));
        Assert.NotNull(Find("guiButtonTimedModeOff"));
    }

    [Fact]
    public void Timed_mode_sprite_button_turns_on_and_off()
    {
        for (int i = 1; i <= 49; i++) PlayerPrefs.SetInt("s" + i, 1);
        Load("sSTART");
        Sprite on = new Sprite(), off = new Sprite();
        Add(() => { var b = Scenes.Button<onClick_TimeGameMode>("timed", 3, 3).GetComponent<onClick_TimeGameMode>(); b.timeModeIsOnSprite = on; b.timeModeIsOffSprite = off; });
        Tap("timed");
        Assert.Equal((1, on), (PlayerPrefs.GetInt("TimedMode"), Find("timed").GetComponent<SpriteRenderer>().sprite));
        Tap("timed");
        Assert.Equal((-1, off), (PlayerPrefs.GetInt("TimedMode"), Find("timed").GetComponent<SpriteRenderer>().sprite));
    }

    /// <summary>
    /// With TimedMode at 1, timerHide removes both the timerHide object and its own object.
    /// </summary>
    [Fact]
    public void Timed_mode_removes_the_timer_cover_in_a_level()
    {
        PlayerPrefs.SetInt("TimedMode", 1);
        Bare(() => { Scenes.Obj("timerHide"); Scenes.Obj("timerCover").AddComponent<timerHide>(); });
        Assert.Equal((false, false), ((bool)Find("timerHide"), (bool)Find("timerCover")));
    }

    /// <summary>
    /// Escape freezes time and opens the prompt. Yes records a quit request, and tapping the prompt
    /// itself closes it, restoring time scale 1 and removing its Yes button.
    /// </summary>
    [Fact]
    public void Escape_opens_the_quit_prompt_that_closes_on_no_and_quits_on_yes()
    {
        Load("sSTART");
        Host.Frame(KeyCode.Escape);
        Assert.Equal((0f, true), (Time.timeScale, (bool)Find("ExitScreen(Clone)")));
        Tap("quitYes");
        Assert.True(Host.QuitRequested);
        Tap("ExitScreen(Clone)");
        Assert.Equal((1f, false, false), (Time.timeScale, (bool)Find("ExitScreen(Clone)"), (bool)Find("quitYes")));
    }

    /// <summary>
    /// moreGames, with no flag set, removes itself at once. The six taps open six pages in total,
    /// and the credits button loads sCredits.
    /// </summary>
    [Fact]
    public void Link_buttons_open_their_pages_and_credits_loads_its_scene()
    {
        Load("sSTART");
        Add(() =>
        {
            Scenes.Button<facebook>("fb", -6, 3).GetComponent<facebook>().thisIsFacebook = true;
            var rate = Scenes.Button<facebook>("rate", -4, 3).GetComponent<facebook>();
            rate.thisIsRateUs = rate.GooglePlay = true;
            Scenes.Button<facebook>("MusicBy", -2, 3);
            Scenes.Button<onclick_facebook>("twitter", 2, 3);
            Scenes.Button<moreGames>("more", 4, 3).GetComponent<moreGames>().thisIsGoogle = true;
            Scenes.Button<moreGames>("moreGames", 4, 3);
            Scenes.Button<onClick_OtherWelraRiaGames>("other", 6, 3);
            Scenes.Button<facebook>("buttonBottom_Credits", 6, -1);
        });
        Assert.Null(Find("moreGames"));
        foreach (var name in new[] { "fb", "rate", "MusicBy", "twitter", "more", "other" }) Tap(name);
        Assert.Equal(6, Host.OpenedUrls.Count);
        Assert.Contains("https://twitter.com/WelraRia", Host.OpenedUrls);
        Tap("buttonBottom_Credits");
        Assert.Equal("sCredits", Scene);
    }

    /// <summary>
    /// In the first second the demo moves GUI to y = 100, removes the mega-jump button and
    /// deactivates the floor and the portal. Both are active again by 2.9 s.
    /// </summary>
    [Fact]
    public void Demo_character_lifts_then_spins_and_stabilizes_in_a_loop()
    {
        Load("sSTART");
        GameObject person = null, floor = null, portal = null;
        Add(() =>
        {
            Scenes.Obj("GUI");
            Scenes.Obj("guiButtonMegaJump1");
            floor = Scenes.Obj("Floor");
            floor.AddComponent<BoxCollider>();
            portal = Scenes.Obj("Portal");
            portal.AddComponent<BoxCollider>();
            var lift = Scenes.Obj("Lift");
            lift.AddComponent<ParticleSystem>();
            lift.AddComponent<MeshRenderer>();
            lift.AddComponent<textureFade>();
            person = Scenes.Obj("Person", 2, 0);
            person.AddComponent<Rigidbody>();
            person.AddComponent<Animation>();
            var demo = person.AddComponent<personMoveIK_START>();
            demo.floorCollider = floor;
            demo.portalCollider = portal;
            demo.portalLift = lift;
            Find("Main Camera").AddComponent<cameraFollow_START>().target = person.transform;
        });
        Host.Play(1);
        Assert.Equal((100f, false, false), (Find("GUI").transform.position.y, floor.active, portal.active));
        Assert.Null(Find("guiButtonMegaJump1"));
        Host.Play(1.9f);
        Assert.True(floor.active && portal.active);
        // After that the z spin keeps falling. From 90 degrees it drops by 1 in half a second, and
        // ten seconds later it is more than 5 below.
        var body = person.rigidbody;
        float spin = body.angularVelocity.z;
        Host.Play(0.5f);
        Assert.True(body.angularVelocity.z < spin);
        person.transform.eulerAngles = new Vector3(0, 0, 90);
        Host.Play(0.6f);
        spin = body.angularVelocity.z;
        Host.Play(0.5f);
        Assert.Equal(spin - 1, body.angularVelocity.z, 3);
        Host.Play(10);
        Assert.True(body.angularVelocity.z < spin - 5);
        // The follow camera sits at the person's x of 2. After 5.1 s of moving right, xShift
        // settles at 1.5, and after 5.1 s of moving left it settles at -1.5.
        Assert.Equal(2f, Find("Main Camera").transform.position.x);
        var camera = Find("Main Camera").GetComponent<cameraFollow_START>();
        camera.SendMessage("moveCameraRight");
        Host.Play(1);
        camera.SendMessage("moveCameraLeft");
        Host.Play(1);
        camera.SendMessage("moveCameraRight");
        Host.Play(5.1f);
        Assert.Equal(1.5f, camera.xShift, 3);
        camera.SendMessage("moveCameraLeft");
        Host.Play(5.1f);
        Assert.Equal(-1.5f, camera.xShift, 3);
        // Zooming out, in and out again, one frame each, leaves time scale at 0.2 after 1.1 s.
        foreach (var zoomOut in new[] { true, false, true }) { camera.SendMessage("zoomManage", zoomOut); Host.Frame(); }
        Host.Play(1.1f);
        Assert.Equal(0.2f, Time.timeScale);
    }
}
