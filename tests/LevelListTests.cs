/*
 * Tests of the level-select screen, built either from its registered scene or from a bare "test"
 * scene made with Scenes helpers. They cover setup on load, three kinds of level button, buying
 * levels above 11 with coins, scroll arrows, group moves and swipes, load-level buttons and the
 * loading screen. A level's PlayerPrefs value drives its button: -1 is locked, 0 is open and
 * higher values are finished scores. Coins are kept in the encrypted key "_ZEDS_".
 */
using UnityEngine;
using Xunit;

// Jobs 10-16: the level list.
public class LevelListTests : GameTest
{
    [Fact]
    public void List_set_up_restores_time_arms_tutorials_and_tops_coins_up_on_first_launch_only()
    {
        // A stopped time scale is set before the load to show that the list sets it back to 1.
        Time.timeScale = 0;
        EncryptedPlayerPrefs.SetInt("_ZEDS_", 2);
        EncryptedPlayerPrefs.SetInt("_NOADS_", 1);
        Load("sAllLevels");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal((1, 1, "sAllLevels"), (PlayerPrefs.GetInt("s17Tutorial"), PlayerPrefs.GetInt("TUTORIAL"), PlayerPrefs.GetString("CURRENTLVL")));
        Assert.Equal(5, Coins);
        // On the second load the count stays at the 2 that was written, so the rise from 2 to 5
        // happens on the first launch only.
        EncryptedPlayerPrefs.SetInt("_ZEDS_", 2);
        Load("sAllLevels");
        Assert.Equal(2, Coins);
    }

    [Fact]
    public void Unlocked_level_button_loads_its_level_and_a_locked_one_stays_dimmed()
    {
        // s3 is open (0) and s4 is locked (-1).
        PlayerPrefs.SetInt("s3", 0);
        PlayerPrefs.SetInt("s4", -1);
        Load("sAllLevels");
        Assert.Equal("4", Scenes.Drawn(Find("level4").transform.GetChild(0).gameObject));
        Tap("level4");
        Assert.Equal("sAllLevels", Scene);
        Assert.Equal(0.2f, Alpha("level4"));
        var on = Host.ScreenPointOf(Find("level3"));
        Host.Frame(Host.Touch(on, TouchPhase.Began));
        Host.Frame(Host.Touch(on, TouchPhase.Stationary));
        // The touch begins on level3 but moves off and ends at (10, 10). No level loads, so the
        // touch has to end on the button.
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Moved));
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Ended));
        Assert.Equal("sAllLevels", Scene);
        var loading = WatchLoading();
        Tap("level3");
        // A real tap on the open level loads s3, and the loading screen sat at height 0.5 as that
        // load began.
        Assert.Equal(("s3", 0.5f), (Scene, loading()));
    }

    [Fact]
    public void Finished_level_shows_red_in_timed_mode()
    {
        // A stored score of 2 in timed mode colours the sprite button red.
        PlayerPrefs.SetInt("s2", 2);
        PlayerPrefs.SetInt("TimedMode", 1);
        Load("sAllLevels");
        Assert.Equal(Color.red, Find("level2").GetComponent<SpriteRenderer>().color);
    }

    [Fact]
    public void Level_above_11_offers_the_buy_panel_until_bought_or_all_unlocked()
    {
        // s12 is open by its stored value, yet the first tap only raises the buy panel (button to
        // y 0, NEWSPRITEGUI1 away to y 100) and stays on the list.
        PlayerPrefs.SetInt("s12", 0);
        EncryptedPlayerPrefs.SetInt("_ZEDS_", 5);
        Load("sAllLevels");
        Tap("level12");
        Assert.Equal(("sAllLevels", 0f, 100f), (Scene, Find("guiButtonBuyLevel").transform.position.y, Find("NEWSPRITEGUI1").transform.position.y));
        Tap("guiButtonBuyLevel");
        // Buying loads the level at once, leaves 2 coins and sets "_lvlBOUGHT_12". After that a
        // plain tap loads it, as does the unlock-all flag alone.
        Assert.Equal(("s12", 2, 1), (Scene, Coins, EncryptedPlayerPrefs.GetInt("_lvlBOUGHT_12")));
        Load("sAllLevels");
        Tap("level12");
        Assert.Equal("s12", Scene);
        EncryptedPlayerPrefs.SetInt("_lvlBOUGHT_12", 0);
        EncryptedPlayerPrefs.SetInt("_UNLOCKED_", 1);
        Load("sAllLevels");
        Tap("level12");
        Assert.Equal("s12", Scene);
    }

    [Fact]
    public void Buy_level_with_too_few_coins_opens_the_coin_shop_and_takes_nothing()
    {
        EncryptedPlayerPrefs.SetInt("_ZEDS_", 2);
        // Marking the first launch as done stops the list's first-launch coin top-up, which turned
        // 2 into 5 in the first test, so the count stays at 2.
        EncryptedPlayerPrefs.SetInt("_FIRSTLAUNCH_", 1);
        Load("sAllLevels");
        Tap("level12");
        Tap("guiButtonBuyLevel");
        // Too few coins sends the player to the coin shop with the coins and the bought flag
        // unchanged.
        Assert.Equal(("sBuyCoins", 2, 0), (Scene, Coins, EncryptedPlayerPrefs.GetInt("_lvlBOUGHT_12")));
    }

    private static GameObject TextureButton(string name, int number, float x)
    {
        // The button is a GUI texture at screen fraction x, 0.5. Its number is drawn with the
        // shared digit texture and digit textures 1 and 2.
        var button = Scenes.GuiButton<drawlvlButtonsDigits>(name, x, 0.5f);
        var digits = button.GetComponent<drawlvlButtonsDigits>();
        digits.butNum = number;
        digits.digitTexture = Scenes.GuiDigit.guiTexture;
        digits.digit1 = Scenes.DigitTextures[1];
        digits.digit2 = Scenes.DigitTextures[2];
        return button;
    }

    [Fact]
    public void Texture_level_buttons_draw_their_number_and_keep_the_same_tap_rules()
    {
        PlayerPrefs.SetInt("s1", -1);
        PlayerPrefs.SetInt("s2", 2);
        PlayerPrefs.SetInt("s12", 0);
        PlayerPrefs.SetInt("TimedMode", 1);
        // The buy button starts hidden at y -100, so a tap on b12 can be seen raising it.
        Bare(() => { Scenes.Button<onClick_buyLevel>("guiButtonBuyLevel", 0, -100); TextureButton("b1", 1, 0.2f); TextureButton("b2", 2, 0.4f); TextureButton("b12", 12, 0.6f); });
        Host.Frame();
        // Locked b1 dims to alpha 0.2 and its digit child to 0.1.
        Assert.Equal(("12", 0.2f, 0.1f), (Scenes.Drawn(Find("b12")), Find("b1").guiTexture.color.a, Find("b1").transform.GetChild(0).guiTexture.color.a));
        // Texture buttons mark a finished level in timed mode with a green tint, unlike the red of
        // the sprite list.
        Assert.Equal(new Color(0.1f, 1f, 0.1f, 1f), Find("b2").guiTexture.color);
        Tap("b1");
        Tap("b12");
        // The locked b1 ignores the tap and b12 raises the buy button to 0.5 without loading.
        Assert.Equal(("test", 0.5f), (Scene, Find("guiButtonBuyLevel").transform.position.y));
        // The flag blocks a tap on an otherwise finished level, and setting it back to false lets
        // the same tap load s2.
        Find("b2").SendMessage("setFlagUnavailable", true);
        Tap("b2");
        Assert.Equal("test", Scene);
        Find("b2").SendMessage("setFlagUnavailable", false);
        Tap("b2");
        Assert.Equal("s2", Scene);
    }

    [Fact]
    public void Level_button_shows_its_digit_textures_and_loads_unless_locked()
    {
        PlayerPrefs.SetInt("s7", -1);
        Bare(() =>
        {
            var button = Scenes.GuiButton<levelButton>("b7", 0.1f, 0.1f);
            button.GetComponent<levelButton>().butNum = 7;
            // b7 gets three digit children, each with its own texture.
            foreach (var name in new[] { "digit1", "digit2", "digit3" }) Scenes.Obj(name, 0.1f, 0.1f, button).AddComponent<GUITexture>().texture = new Texture2D(1, 1);
            var wide = Scenes.GuiButton<levelButton>("b42", 0.3f, 0.1f);
            wide.GetComponent<levelButton>().butNum = 42;
            Scenes.Obj("digit3", 0.3f, 0.1f, wide).AddComponent<GUITexture>();
        });
        var seven = Find("b7").transform;
        // For the one-digit 7, the middle child shows "digit7_" and the outer two are cleared to
        // null.
        Assert.Null(seven.GetChild(0).guiTexture.texture);
        Assert.Equal("digit7_", seven.GetChild(1).guiTexture.texture.name);
        Assert.Null(seven.GetChild(2).guiTexture.texture);
        // For 42, the first child gets the single texture "digit42_", which shows both digits.
        Assert.Equal("digit42_", Find("b42").transform.GetChild(0).guiTexture.texture.name);
        Tap("b7");
        Assert.Equal(("test", 0.2f), (Scene, Find("b7").guiTexture.color.a));
        Tap("b42");
        // s42 has no stored value and still loads, so an unset level is treated as open.
        Assert.Equal("s42", Scene);
    }

    [Fact]
    public void Scroll_arrows_slide_the_groups_by_50_between_0_and_minus_100()
    {
        Bare(() =>
        {
            var groups = Scenes.Obj("GROUPS");
            var left = Scenes.Button<levelsScroll>("button_LevelsScrollLeft", -7, -4);
            var right = Scenes.Button<levelsScroll>("button_LevelsScrollRight", 7, -4);
            foreach (var arrow in new[] { left, right })
            {
                var scroll = arrow.GetComponent<levelsScroll>();
                scroll.GROUPS = groups; scroll.buttonLeft = left; scroll.buttonRight = right;
            }
        });
        var groups = Find("GROUPS").transform;
        // At the start the groups are at x 0, so the left arrow is dimmed.
        Assert.Equal(0.2f, Alpha("button_LevelsScrollLeft"));
        Tap("button_LevelsScrollRight");
        // A second tap while the first slide is running is ignored, so two quick taps move the
        // groups only 50.
        Tap("button_LevelsScrollRight");
        Host.Play(1);
        Assert.Equal(-50f, groups.position.x);
        Tap("button_LevelsScrollRight");
        Host.Play(1);
        // A tap at -100 does not move past that end. The right arrow dims and the left arrow
        // returns to full alpha.
        Tap("button_LevelsScrollRight");
        Host.Play(1);
        Assert.Equal((-100f, 0.2f, 1f), (groups.position.x, Alpha("button_LevelsScrollRight"), Alpha("button_LevelsScrollLeft")));
        Tap("button_LevelsScrollLeft");
        Host.Play(1);
        Assert.Equal(-50f, groups.position.x);
    }

    [Fact]
    public void Group_buttons_and_swipes_move_every_group_one_unit_within_the_ends()
    {
        Bare(() =>
        {
            // Groups 1 to 3 start at x 0, 1 and 2.
            for (int n = 1; n <= 3; n++) Scenes.Obj("Group" + n, n - 1, 0).AddComponent<levelGroupsMove>();
            Scenes.Obj("swipe").AddComponent<moveGroupsTouch>();
            Scenes.Button<onClick_groupLeft>("groupLeft", -7, -4);
            Scenes.Button<onClick_groupRight>("groupRight", 7, -4);
        });
        var first = Find("Group1").transform;
        // groupLeft at the start moves nothing, because Group1 is already at the end, x 0.
        Tap("groupLeft");
        Host.Play(1);
        Assert.Equal(0f, first.position.x);
        Tap("groupRight");
        Host.Play(1);
        Assert.Equal((-1f, 1f), (first.position.x, Find("Group3").transform.position.x));
        // A 60-pixel swipe to the right leaves the groups where they are.
        Host.Frame(Host.Touch(new Vector2(200, 650), TouchPhase.Began));
        Host.Frame(Host.Touch(new Vector2(260, 650), TouchPhase.Moved));
        Host.Frame(Host.Touch(new Vector2(260, 650), TouchPhase.Ended));
        Host.Play(1);
        Assert.Equal(-1f, first.position.x);
        Host.Frame(Host.Touch(new Vector2(200, 650), TouchPhase.Began));
        // A 120-pixel swipe to the right moves every group back one unit, taking Group1 from -1 to
        // 0.
        Host.Frame(Host.Touch(new Vector2(320, 650), TouchPhase.Moved));
        Host.Frame(Host.Touch(new Vector2(320, 650), TouchPhase.Ended));
        Host.Play(1);
        Assert.Equal(0f, first.position.x);
    }

    [Fact]
    public void Load_level_button_opens_its_scene_by_name_or_number_unless_unavailable()
    {
        Bare(() =>
        {
            Scenes.Button<onClick_loadLevel>("byName", 5, -4).GetComponent<onClick_loadLevel>().lvlName = "sCredits";
            Scenes.Button<onClick_loadLevel>("byNumber", 7, -4).GetComponent<onClick_loadLevel>().lvlNum = 9;
        });
        // The unavailable button ignores its tap. byNumber builds its scene name from lvlNum: 9
        // becomes "s9".
        Find("byName").SendMessage("setUnavailable", true);
        Tap("byName");
        Tap("byNumber");
        Assert.Equal("s9", Scene);
        // The scene is now s9, so a new bare scene is built to check that an available button
        // loads its lvlName.
        Bare(() => Scenes.Button<onClick_loadLevel>("byName", 5, -4).GetComponent<onClick_loadLevel>().lvlName = "sCredits");
        Tap("byName");
        Assert.Equal("sCredits", Scene);
    }

    [Fact]
    public void Loading_screen_moves_the_menus_away_and_back()
    {
        Bare(() => { Scenes.Obj("NEWSPRITEGUI1", 0, -2); Scenes.Obj("GROUPS", 0, 3); });
        var managers = Find("Managers");
        // The "loading" message creates the loading screen at height 0.5 and moves the menus away
        // to y 100.
        managers.SendMessage("loading");
        Assert.Equal((0.5f, 100f, 100f), (Find("LoadingScreen(Clone)").transform.position.y, Find("NEWSPRITEGUI1").transform.position.y, Find("GROUPS").transform.position.y));
        // Sending false puts the menus back at the heights they were built at, -2 and 3.
        managers.SendMessage("hideShowNEWSPRITEGUI", false);
        Assert.Equal((-2f, 3f), (Find("NEWSPRITEGUI1").transform.position.y, Find("GROUPS").transform.position.y));
    }
}
