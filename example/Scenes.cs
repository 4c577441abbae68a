// The engine's part of the scenes: each scene's objects built with the game's real scripts, as the
// engine would load them. Art is blank: sprites and textures are named placeholders.
using System.Linq;
using UnityEngine;

public static class Scenes
{
    /// <summary>
    /// Ten sprites named 0 through 9. Drawn reads each digit back from the sprite's name.
    /// </summary>
    public static readonly Sprite[] DigitSprites = Enumerable.Range(0, 10).Select(i => new Sprite { name = i.ToString() }).ToArray();
    /// <summary>
    /// Textures named digit0 to digit9. Drawn drops the five-letter prefix with Substring(5) to get
    /// the digit back.
    /// </summary>
    public static readonly Texture2D[] DigitTextures = Enumerable.Range(0, 10).Select(i => new Texture2D(1, 1) { name = "digit" + i }).ToArray();
    /// <summary>
    /// Named textures given to the bullets and the higher button. Lit counts a bullet as lit only
    /// when its texture is Active.
    /// </summary>
    public static readonly Texture2D Active = new Texture2D(1, 1) { name = "active" }, Disabled = new Texture2D(1, 1) { name = "disabled" }, Zero = new Texture2D(1, 1) { name = "zero" };
    /// <summary>The player script a level is built with: personMoveIK_last, or its older variant.</summary>
    public static System.Type Player = typeof(personMoveIK_last);
    /// <summary>
    /// These are set once by Prefabs, and the scene builders read them. Register must therefore run
    /// before any scene is loaded.
    /// </summary>
    public static GameObject SpriteDigit, GuiDigit, LoadingScreen, ExitScreen, Finish, Pause, Tutorial;

    public static void Register()
    {
        Host.Scenes["sABanner"] = () => Obj("Banner").AddComponent<sABanner>();
        Host.Scenes["sSTART"] = Start;
        Host.Scenes["sDialogNewGame"] = DialogNewGame;
        Host.Scenes["sAllLevels"] = AllLevels;
        // Levels s1 through s50 share one builder, so every level has the same objects and layout.
        for (int i = 1; i <= 50; i++) Host.Scenes["s" + i] = Level;
        // SpriteDigit is null only before the first Register, so a second call does not make the
        // prefabs again. Build holds Awake back until every prefab object exists.
        if (SpriteDigit == null) Host.Build(Prefabs);
    }

    public static GameObject Obj(string name, float x = 0, float y = 0, GameObject parent = null)
    {
        var go = new GameObject(name);
        go.transform.position = new Vector3(x, y, 0);
        if (parent != null) go.transform.parent = parent.transform;
        return go;
    }

    /// <summary>A sprite button: sprite, box collider, touchSprite and the script it drives.</summary>
    public static GameObject Button<T>(string name, float x, float y, GameObject parent = null) where T : Component
    {
        var go = Obj(name, x, y, parent);
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<BoxCollider2D>();
        go.AddComponent<touchSprite>();
        go.AddComponent<T>();
        return go;
    }

    /// <summary>A GUITexture button (x, y in screen fractions), 100 px square, with touchButton.</summary>
    public static GameObject GuiButton<T>(string name, float x, float y, GameObject parent = null) where T : Component
    {
        var go = Obj(name, x, y, parent);
        // The inset is centred on the point, so Host.ScreenPointOf lands a tap at x times width
        // and y times height. For example, (0.7, 0.3) on the 1280×720 screen gives 896 + (-50 +
        // 50) = 896 and 216.
        go.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
        go.AddComponent<touchButton>();
        go.AddComponent<T>();
        return go;
    }

    public static GameObject SpriteDigits(string name, float x, float y, GameObject parent = null)
    {
        var go = Obj(name, x, y, parent);
        go.AddComponent<SpriteRenderer>();
        var digits = go.AddComponent<spriteDigits>();
        // The spriteDigits script is given the digit prefab and the ten named sprites.
        digits.spriteDigit = SpriteDigit;
        digits.digitSprites = DigitSprites;
        return go;
    }

    public static GameObject GuiDigits(string name, float x, float y)
    {
        var go = Obj(name, x, y);
        go.AddComponent<GUITexture>();
        var digits = go.AddComponent<guiDigits>();
        // This reads the prefab's GUITexture, so Prefabs must already have built GuiDigit.
        digits.digitTexture = GuiDigit.guiTexture;
        digits.digit0 = DigitTextures[0]; digits.digit1 = DigitTextures[1]; digits.digit2 = DigitTextures[2];
        digits.digit3 = DigitTextures[3]; digits.digit4 = DigitTextures[4]; digits.digit5 = DigitTextures[5];
        digits.digit6 = DigitTextures[6]; digits.digit7 = DigitTextures[7]; digits.digit8 = DigitTextures[8];
        digits.digit9 = DigitTextures[9];
        return go;
    }

    /// <summary>The number drawn under an object: its digit children's sprites or textures, left to right.</summary>
    public static string Drawn(GameObject go) => string.Concat(go.transform.Cast<Transform>().Where(t => t)
        .Select(t => t.GetComponent<SpriteRenderer>() ? t.GetComponent<SpriteRenderer>().sprite.name : t.guiTexture.texture.name.Substring(5)));

    /// <summary>How many power-jump bullets of a level show lit.</summary>
    public static int Lit() =>
        GameObject.Find("GUI_PowerJump").transform.Cast<Transform>().Count(t => t.guiTexture.texture == Active);

    /// <summary>The player turns a level's person upright and round past it, one frame each: a flip.</summary>
    public static void Flip()
    {
        // Each angle is held for one Host.Frame, so the scripts' Update sees 60 degrees and then
        // 340.
        var person = GameObject.Find("Person");
        person.transform.eulerAngles = new Vector3(0, 0, 60);
        Host.Frame();
        person.transform.eulerAngles = new Vector3(0, 0, 340);
        Host.Frame();
    }

    /// <summary>The person lands on the floor falling at 10; gives its vertical speed after.</summary>
    public static float Land()
    {
        var person = GameObject.Find("Person");
        // The velocity is set before the trigger so the floor handler meets a falling body. The
        // value returned is what the scripts leave right after OnTriggerEnter, with no frame
        // played in between.
        person.rigidbody.velocity = new Vector3(0, -10, 0);
        Host.Trigger(person, GameObject.Find("Floor"));
        return person.rigidbody.velocity.y;
    }

    public static GameObject Camera()
    {
        var cam = Obj("Main Camera");
        // At z -10 the camera sits in front of objects at z 0. ScreenPointOf takes its x and y as
        // the centre of the view, and the MainCamera tag lets Camera.main find it.
        cam.transform.position = new Vector3(0, 0, -10);
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        return cam;
    }

    public static GameObject Managers()
    {
        var managers = Obj("Managers");
        var manager = managers.AddComponent<manager>();
        // The manager script is handed the loading and exit prefabs rather than objects in the
        // scene.
        manager.loadingScreen = LoadingScreen;
        manager.exitScreen = ExitScreen;
        return managers;
    }

    private static void Prefabs()
    {
        // Each object is built first and then made a prefab. Components added afterwards still
        // land on the prefab, which stays out of the scene.
        SpriteDigit = Host.Prefab(Obj("digit"));
        SpriteDigit.AddComponent<SpriteRenderer>();
        GuiDigit = Host.Prefab(Obj("guiDigit"));
        GuiDigit.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 20, 30);
        LoadingScreen = Host.Prefab(Obj("LoadingScreen", 0, -5));
        LoadingScreen.AddComponent<GUITexture>();
        ExitScreen = Host.Prefab(GuiButton<onClick_quitNo>("ExitScreen", 0.7f, 0.5f));
        // quitYes is a child of ExitScreen, so an Instantiate of ExitScreen copies it too.
        GuiButton<onClick_quitYes>("quitYes", 0.3f, 0.5f, ExitScreen);
        Finish = Host.Prefab(Obj("FINISH"));
        GuiButton<onClick_buttonNextLvl>("guiButtonNext", 0.7f, 0.3f, Finish);
        Pause = Host.Prefab(Obj("PAUSE"));
        GuiButton<onClick_pauseContinue>("guiButtonContinue", 0.5f, 0.5f, Pause);
        Tutorial = Host.Prefab(GuiButton<tutorial>("Tutorial", 0, 0));
        // A 1280×720 inset at (0, 0) covers the whole screen. ScreenPointOf gives its middle as (0
        // + 640, 0 + 360), so a tap there lands at (640, 360).
        Tutorial.guiTexture.pixelInset = new Rect(0, 0, 1280, 720);
    }

    private static void Start()
    {
        Camera();
        Managers().AddComponent<Start_initiate>();
        Obj("MyAds").AddComponent<MyAds>();
        var music = Obj("Music");
        music.AddComponent<AudioSource>();
        music.AddComponent<doNotDestroy>();
        Button<onClick_buttonStartNewgame>("guiButtonNewGame", 0, 2);
        Button<onClick_buttonStartContinue>("guiButtonContinue", 0, 0);
        var sound = Obj("SoundButtons", 6, -3);
        // The sound-on and sound-off buttons sit at the same point under one parent.
        Button<onClick_buttonSound>("guiButtonSound", 6, -3, sound);
        Button<onClick_buttonSoundOff>("guiButtonSoundOff", 6, -3, sound);
        var timedOn = Button<onClick_buttonTimedMode>("guiButtonTimedMode", -6, -3);
        var timedOff = Button<onClick_buttonTimedModeOff>("guiButtonTimedModeOff", -6, -3);
        // Each timed-mode button refers to the other, so both links are set only after both
        // objects exist.
        timedOn.GetComponent<onClick_buttonTimedMode>().buttonOff = timedOff;
        timedOff.GetComponent<onClick_buttonTimedModeOff>().buttonOn = timedOn;
    }

    private static void DialogNewGame()
    {
        Camera();
        Managers().AddComponent<Start_initiate>();
        Obj("MyAds").AddComponent<MyAds>();
        Button<onClick_buttonDialogNGYes>("guiButtonYes", -2, 0);
    }

    private static void AllLevels()
    {
        Camera();
        Managers().AddComponent<allLevelsTimeScale>();
        var menu = Obj("NEWSPRITEGUI1");
        for (int n = 1; n <= 12; n++)
        {
            // Six buttons per row, 2.4 apart, with rows 2.5 apart by integer division. For
            // example, n = 1 is at (-6, 2), n = 7 at (-6, -0.5) and n = 12 at (6, -0.5).
            var button = Obj("level" + n, -6 + (n - 1) % 6 * 2.4f, 2 - (n - 1) / 6 * 2.5f, menu);
            button.AddComponent<SpriteRenderer>();
            button.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
            // The digits child is placed at its button's own position, so the number is drawn over
            // the button.
            SpriteDigits("digits", button.transform.position.x, button.transform.position.y, button);
            button.AddComponent<levelDigits>().butNum = n;
        }
        // At y -100 the buy button lies far from the level grid, so taps aimed at the level
        // buttons do not hit it.
        Button<onClick_buyLevel>("guiButtonBuyLevel", 0, -100);
    }

    private static void Level()
    {
        var camera = Camera();
        Obj("CameraGUI").AddComponent<Camera>();
        var managers = Managers();
        var counters = managers.AddComponent<counters>();
        // counters starts with 3 power jumps, while 13 bullet objects are built below.
        counters.numOfPowerJumps = 3;
        counters.FINISH = Finish;
        managers.AddComponent<heyzapAds>();
        Obj("MyAds").AddComponent<MyAds>();
        var gui = Obj("GUI");
        var bullets = Obj("GUI_PowerJump", 0.1f, 0.9f, gui);
        bullets.AddComponent<GUI_PowerJump>();
        counters.GUI_PowerJump = bullets;
        for (int n = 1; n <= 13; n++)
        {
            // Bullets step 0.02 of the screen width apart: n = 1 is at 0.12 and n = 13 at 0.36.
            var bullet = Obj("jumpBullet" + n, 0.1f + n * 0.02f, 0.9f, bullets);
            bullet.AddComponent<GUITexture>();
            var script = bullet.AddComponent<jumpBullet>();
            script.bulletNum = n; script.activeTex = Active; script.disabledTex = Disabled;
        }
        var higher = GuiButton<onClickButtonHigher>("GUIButton_Higher", 0.9f, 0.2f, gui).GetComponent<onClickButtonHigher>();
        higher.activeTex = Active; higher.disabledTex = Disabled; higher.zeroTex = Zero;
        GuiButton<onClickButtonRestart>("b_Restart", 0.5f, -5, gui).guiTexture.pixelInset = new Rect(-50, 200, 100, 100);
        var pause = Obj("GUI_PAUSE");
        // This button starts inactive, so it gets no Awake and Find cannot return it until it is
        // made active.
        GuiButton<onClickButtonRestart>("guiButtonRestart_", 0.5f, 0.5f, pause).active = false;
        GuiButton<onClick_buttonPause>("guiButtonPause", 0.95f, 0.9f, gui).GetComponent<onClick_buttonPause>().PAUSE = Pause;
        GuiDigits("Minutes", 0.45f, 0.95f).AddComponent<Timer>();
        GuiDigits("Seconds", 0.5f, 0.95f);
        Obj("timerSemicolon", 0.48f, 0.95f).AddComponent<GUITexture>();
        Obj("timerHide").AddComponent<timerHide>();
        SpriteDigits("LevelNum", 0, 4);
        Obj("kinoramka1"); Obj("kinoramka2");
        var floor = Obj("Floor", 0, -4);
        floor.tag = "floor";
        floor.AddComponent<BoxCollider>();
        var lift = Obj("PortalLift", 0, -4);
        lift.AddComponent<ParticleSystem>().Play();
        lift.AddComponent<MeshRenderer>();
        lift.AddComponent<textureFade>();
        var portal = Obj("Portal", 6, 0);
        portal.AddComponent<BoxCollider>();
        portal.AddComponent<MeshRenderer>();
        portal.AddComponent<textureFade>();
        // With playOnAwake off, waking the component does not start the portal sound.
        portal.AddComponent<AudioSource>().playOnAwake = false;
        portal.AddComponent<portalCollider>();
        Obj("finishPoint", 6, 2);
        var shield = Obj("PortalShield", 6, 0);
        shield.AddComponent<BoxCollider>();
        shield.AddComponent<MeshRenderer>();
        var person = Obj("Person", 0, -3);
        person.tag = "Player";
        person.AddComponent<Rigidbody>();
        person.AddComponent<Animation>();
        person.AddComponent<AudioSource>().playOnAwake = false;
        person.AddComponent<BoxCollider>();
        Obj("Cube_005", 0, -3, person).AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
        // dynamic is used because the script type is chosen at run time. Fields are set by name,
        // so a variant missing any of them throws a RuntimeBinderException here.
        dynamic move = person.AddComponent(Player);
        move.floorCollider = floor; move.portalCollider = portal; move.portalLift = lift; move.manager = managers;
        move.buttonHigher = higher.gameObject; move.dieTexture = Zero;
        var particles = Obj("ParticlesPowerJump");
        particles.AddComponent<ParticleSystem>();
        move.particles1 = particles;
        // particlesDie and particlesDieSmoke get the ParticleSystem component itself, while
        // particles1 gets the object.
        move.particlesDie = Obj("ParticlesDie").AddComponent<ParticleSystem>();
        move.particlesDieSmoke = Obj("ParticlesDieSmoke").AddComponent<ParticleSystem>();
        higher.person = person;
        shield.AddComponent<portalShield>().person = person;
        camera.AddComponent<cameraFollow>().target = person.transform;
        var tapToContinue = Obj("TapToContinue");
        tapToContinue.AddComponent<GUITexture>().pixelInset = new Rect(0, 0, 1280, 720);
        tapToContinue.AddComponent<touchButton>();
        // adsLoad is handed the Tutorial prefab, not an object in the scene.
        tapToContinue.AddComponent<adsLoad>().tutorial = Tutorial;
        Obj("guiTapToContinue", 0, 0, tapToContinue).AddComponent<GUITexture>();
    }
}
