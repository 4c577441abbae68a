/*
 * Builds bare scenes around single scenery components and checks how they move, turn, scroll,
 * fade, anchor to screen positions and answer touches, along with the ship controller and its
 * trails. Bare is given the objects to create; Play is used where the zoom button needs a running
 * level. Time moves only through Host.Play and Host.Frame, so each assert reads the state after a
 * known number of seconds. Touches are passed as phases at screen points, so a press is a Began
 * followed later by Moved or Ended.
 */
using UnityEngine;
using Xunit;

// Jobs 36-38: moving scenery, the ship and touch input.
public class SceneryTests : GameTest
{
    /// <summary>
    /// With speed 1, the plain mover is near y = 2 after one second and back near 0 after two. The
    /// side mover with amplitude 3 moves in x instead, up to about 3, and the third mover peaks
    /// near 0.4. The ranges allow for the frame step.
    /// </summary>
    [Fact]
    public void Movers_go_up_by_their_amplitude_over_speed_seconds_and_back_until_told_to_stop()
    {
        Bare(() =>
        {
            var up = Scenes.Obj("up").AddComponent<moveUpDown>();
            up.speed = 1;
            var side = Scenes.Obj("side").AddComponent<_moveUpDown>();
            side.speed = 1; side.amplitude = 3; side.flagMoveHorizontally = true;
            Scenes.Obj("skillz").AddComponent<_moveUpDown_Skillz>().speed = 1;
        });
        Host.Play(1);
        Assert.InRange(Find("up").transform.position.y, 1.9f, 2);
        Assert.InRange(Find("side").transform.position.x, 2.85f, 3);
        Assert.InRange(Find("skillz").transform.position.y, 0.35f, 0.45f);
        Host.Play(1);
        Assert.InRange(Find("up").transform.position.y, 0, 0.1f);
        Assert.InRange(Find("side").transform.position.x, 0, 0.15f);
        // DoNotMove is set mid-cycle. The half second after it lets the position settle before
        // sampling, and one more second must not change it.
        Find("up").GetComponent<moveUpDown>().DoNotMove = true;
        Host.Play(0.5f);
        float y = Find("up").transform.position.y;
        Host.Play(1);
        Assert.Equal(y, Find("up").transform.position.y);
    }

    /// <summary>
    /// The spinner's y angle falls 100 degrees per second from 360, so at Time.time 0.5 it reads
    /// 310, and setFlagRotate false holds it there. The follower keeps the target's x and adds the
    /// two shifts: (1, 2 + 5, -10). The shadow takes the Person's y of 2 and z angle of 350 and
    /// ends at x = 2.46.
    /// </summary>
    [Fact]
    public void Rotating_following_and_shadow_objects_track_their_rules()
    {
        Bare(() =>
        {
            Scenes.Obj("spinner").AddComponent<rotateAround>();
            var target = Scenes.Obj("target", 1, 2);
            var follower = Scenes.Obj("follower").AddComponent<followObject>();
            follower.target = target.transform; follower.shiftY = 5; follower.shiftZ = -10;
            Scenes.Obj("Person", 2, 3).transform.eulerAngles = new Vector3(0, 0, 350);
            Scenes.Obj("shadow", 0.5f, 0).AddComponent<blobShadow>();
        });
        Host.Play(0.5f);
        float turned = Find("spinner").transform.eulerAngles.y;
        Assert.Equal(360 - 100 * Time.time, turned, 2);
        Find("spinner").SendMessage("setFlagRotate", false);
        Host.Play(0.5f);
        Assert.Equal(turned, Find("spinner").transform.eulerAngles.y);
        Assert.Equal((1f, 7f, -10f), (Find("follower").transform.position.x, Find("follower").transform.position.y, Find("follower").transform.position.z));
        var shadow = Find("shadow").transform;
        Assert.Equal((2.46f, 2f, 350f), (shadow.position.x, shadow.position.y, shadow.eulerAngles.z));
    }

    /// <summary>
    /// The water's second material scrolls in x by 0.5 per second of Time.time, with no y offset.
    /// fadeTexture brings the glass alpha to about 0.5 after one second and to 0 by 2.1.
    /// </summary>
    [Fact]
    public void Textures_scroll_and_fade()
    {
        Bare(() =>
        {
            var water = Scenes.Obj("water");
            // Two materials, so materialNum 1 addresses the second one.
            water.AddComponent<MeshRenderer>().materials = new[] { new Material(), new Material() };
            var scroll = water.AddComponent<animateTexture>();
            scroll.materialNum = 1; scroll.scrollHorizontally = true;
            Scenes.Obj("glass").AddComponent<MeshRenderer>().gameObject.AddComponent<textureFade>();
        });
        Find("glass").SendMessage("fadeTexture");
        Host.Play(1);
        Assert.Equal(Time.time * 0.5f, Find("water").renderer.materials[1].mainTextureOffset.x, 3);
        Assert.Equal(0f, Find("water").renderer.materials[1].mainTextureOffset.y);
        Assert.Equal(0.5f, Find("glass").renderer.material.color.a, 1);
        Host.Play(1.1f);
        Assert.Equal(0f, Find("glass").renderer.material.color.a);
    }

    /// <summary>
    /// halfWidth is 5 * 1280 / 720 ≈ 8.89. LEFT_TOP puts corner at (-8.89, 5). RIGHT with delta_X
    /// -1 puts edge at 8.89 - 1 = 7.89 and keeps its y of 1. CENTER_BOTTOM puts bottom at (0, -5).
    /// </summary>
    [Fact]
    public void Sprite_position_anchors_to_screen_corners_and_edges()
    {
        Bare(() =>
        {
            Scenes.Obj("corner", 0, 0).AddComponent<spritePosition>().LEFT_TOP = true;
            var edge = Scenes.Obj("edge", 1, 1).AddComponent<spritePosition>();
            edge.RIGHT = true; edge.delta_X = -1;
            Scenes.Obj("bottom", 1, 1).AddComponent<spritePosition>().CENTER_BOTTOM = true;
        });
        float halfWidth = 5 * 1280f / 720;
        Assert.Equal((-halfWidth, 5f), (Find("corner").transform.position.x, Find("corner").transform.position.y));
        Assert.Equal((halfWidth - 1, 1f), (Find("edge").transform.position.x, Find("edge").transform.position.y));
        Assert.Equal((0f, -5f), (Find("bottom").transform.position.x, Find("bottom").transform.position.y));
    }

    /// <summary>
    /// A press that begins off the sprite and ends on it does nothing. While the sprite is
    /// unavailable it shows alpha 0.2, and a tap leaves the scene at test. Once it is available
    /// again, a press tints it gray and the release loads s7 from lvlNum 7.
    /// </summary>
    [Fact]
    public void Touch_sprite_sends_touch_only_for_a_press_begun_on_it_and_not_while_unavailable()
    {
        Bare(() => Scenes.Button<onClick_loadLevel>("sprite", 2, 2).GetComponent<onClick_loadLevel>().lvlNum = 7);
        var on = Host.ScreenPointOf(Find("sprite"));
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Began));
        Host.Frame(Host.Touch(on, TouchPhase.Ended));
        Find("sprite").SendMessage("setFlagIsUnavailable", true);
        Assert.Equal(0.2f, Alpha("sprite"));
        Host.Tap(on);
        Assert.Equal("test", Scene);
        Find("sprite").SendMessage("setFlagIsUnavailable", false);
        Host.Frame(Host.Touch(on, TouchPhase.Began));
        Assert.Equal(Color.gray, Find("sprite").GetComponent<SpriteRenderer>().color);
        Host.Frame(Host.Touch(on, TouchPhase.Ended));
        Assert.Equal("s7", Scene);
    }

    /// <summary>
    /// Begin on and end off, or begin off and end on: neither counts. A press held on the button
    /// keeps green at 1, sliding off dims it to 0.5, and ending back on it still loads s8, so
    /// leaving mid-press does not cancel the press.
    /// </summary>
    [Fact]
    public void Touch_button_counts_a_press_that_slides_off_and_back()
    {
        Bare(() => Scenes.GuiButton<onClick_loadLevel>("button", 0.5f, 0.5f).GetComponent<onClick_loadLevel>().lvlNum = 8);
        var on = Host.ScreenPointOf(Find("button"));
        Host.Frame(Host.Touch(on, TouchPhase.Began));
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Ended));
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Began));
        Host.Frame(Host.Touch(on, TouchPhase.Ended));
        Assert.Equal("test", Scene);
        Host.Frame(Host.Touch(on, TouchPhase.Began));
        Assert.Equal(1f, Find("button").guiTexture.color.g);
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Moved));
        Assert.Equal(0.5f, Find("button").guiTexture.color.g);
        Host.Frame(Host.Touch(on, TouchPhase.Ended));
        Assert.Equal("s8", Scene);
    }

    /// <summary>
    /// Pressing zoom sets time scale 0.2, and releasing restores 1 within 1.1 s. A press that
    /// slides off and ends elsewhere also ends at 1 after 1.1 s.
    /// </summary>
    [Fact]
    public void Zoom_touch_button_sends_touch_on_press_and_touch_stopped_on_release()
    {
        Play();
        Add(() =>
        {
            var zoom = Scenes.Obj("zoom", 0.9f, 0.9f);
            zoom.AddComponent<GUITexture>().pixelInset = new Rect(-50, -50, 100, 100);
            zoom.AddComponent<touchButtonZoom>();
            zoom.AddComponent<SpriteRenderer>();
            zoom.AddComponent<BoxCollider2D>().center = new Vector2(100, 100);
            zoom.AddComponent<onClick_buttonZoom>();
        });
        var on = Host.ScreenPointOf(Find("zoom"));
        Host.Frame(Host.Touch(on, TouchPhase.Began));
        Assert.Equal(0.2f, Time.timeScale);
        Host.Frame(Host.Touch(on, TouchPhase.Ended));
        Host.Play(1.1f);
        Assert.Equal(1f, Time.timeScale);
        Host.Frame(Host.Touch(on, TouchPhase.Began));
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Moved));
        Host.Frame(Host.Touch(new Vector2(10, 10), TouchPhase.Ended));
        Host.Play(1.1f);
        Assert.Equal(1f, Time.timeScale);
    }

    /// <summary>
    /// A press at x = 0.2 plays only the right trail. Once that trail is stopped by hand, a Moved
    /// phase does not restart it. The ship turns 10 to 20 degrees during the left press and keeps
    /// that angle after release.
    /// </summary>
    [Fact]
    public void Ship_pushes_along_its_nose_turns_to_the_touched_side_and_trails_while_pressed()
    {
        Bare(() =>
        {
            Scenes.Obj("ship").AddComponent<Rigidbody>().gameObject.AddComponent<shipMove>().kinoramkaBottom = Scenes.Obj("kinoramkaBottom", 0, -4);
            foreach (var name in new[] { "Trail_Right", "Trail_Left" }) Scenes.Obj(name).AddComponent<ParticleSystem>().gameObject.AddComponent<shipTrail>();
        });
        var ship = Find("ship");
        ParticleSystem right = Find("Trail_Right").GetComponent<ParticleSystem>(), left = Find("Trail_Left").GetComponent<ParticleSystem>();
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.5f), TouchPhase.Began));
        Assert.Equal((true, false), (right.isPlaying, left.isPlaying));
        right.Stop();
        Host.Frame(Host.Touch(ScreenAt(0.3f, 0.5f), TouchPhase.Moved));
        Host.Play(0.2f);
        Assert.False(right.isPlaying);
        Host.Frame(Host.Touch(ScreenAt(0.3f, 0.5f), TouchPhase.Ended));
        float turned = ship.transform.eulerAngles.z;
        Assert.InRange(turned, 10, 20);
        Host.Play(0.2f);
        Assert.Equal(turned, ship.transform.eulerAngles.z);
        // A right-side press turns the ship more than 10 degrees back and plays the left trail
        // until release, leaving velocity pointing up and to the left.
        Host.Frame(Host.Touch(ScreenAt(0.8f, 0.5f), TouchPhase.Began));
        Host.Play(0.2f);
        Assert.Equal((true, true), (left.isPlaying, ship.transform.eulerAngles.z < turned - 10));
        Host.Frame(Host.Touch(ScreenAt(0.8f, 0.5f), TouchPhase.Ended));
        Assert.False(left.isPlaying);
        Assert.True(ship.rigidbody.velocity.y > 0 && ship.rigidbody.velocity.x < 0);
        // A press that slides from left to right and is released stops turning and trailing.
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.5f), TouchPhase.Began));
        Host.Frame(Host.Touch(ScreenAt(0.8f, 0.5f), TouchPhase.Moved));
        Host.Frame(Host.Touch(ScreenAt(0.8f, 0.5f), TouchPhase.Ended));
        turned = ship.transform.eulerAngles.z;
        Host.Play(0.2f);
        Assert.Equal((false, turned), (right.isPlaying, ship.transform.eulerAngles.z));
        // With control off, touches change neither velocity nor trail. speedChange 1 sets speed to
        // 15, and 1.1 s later it is back at 5.
        ship.SendMessage("setFlagAllowControl", false);
        var velocity = ship.rigidbody.velocity;
        Host.Frame(Host.Touch(ScreenAt(0.2f, 0.5f), TouchPhase.Began));
        Host.Play(0.2f);
        Assert.Equal((velocity, false), (ship.rigidbody.velocity, right.isPlaying));
        ship.SendMessage("speedChange", 1f);
        Assert.Equal(15f, ship.GetComponent<shipMove>().speed);
        Host.Play(1.1f);
        Assert.Equal(5f, ship.GetComponent<shipMove>().speed);
    }
}
