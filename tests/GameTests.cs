/*
 * Drives the example through Program.Do line by line, as typed on standard input, and checks the
 * scene, the labels and what the game wrote to standard output. Each test first calls
 * Program.Load, which clears the scene, but Engine.time, the held names, the cursor and the Game
 * Jolt singletons last from test to test, so a test sets what it relies on itself. Run fails a
 * test on any line that Do answers, so lines whose answer is expected or may come go to Do
 * directly. Frames turns a frame count into a wait line, so timings can be given in frames.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    // Takes the Score message on Health, as the game's own script there does.
    class HealthProbe : MonoBehaviour
    {
        public int score;

        /// <summary>
        /// Engine.Call passes the message's value as the one argument, so the int sent with Score
        /// lands in s.
        /// </summary>
        virtual public void Score(int s)
        {
            score = s;
        }
    }

    // Types the lines into the example and returns what the game wrote to standard output.
    static string Run(params string[] lines)
    {
        // Only standard output is caught; reports on standard error, such as a SendMessage with no
        // receiver, are not part of the result.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            foreach (var line in lines) Assert.Null(Program.Do(line));
        }
        finally
        {
            // Put back in finally so that a failing line doesn't leave later tests writing into
            // this writer.
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static string Frames(int count)
    {
        // One frame gives a wait of 1/60 s, which Do turns back into round(1/60 × 60) = 1 frame.
        return "wait " + (count / 60.0).ToString(CultureInfo.InvariantCulture);
    }

    static GameObject Find(string name)
    {
        // The same lookup as Do's: the first object whose name or tag matches, so Find("gun")
        // gives a gun copy whatever its name.
        return Engine.objects.Find(o => o.name == name || o.tag == name);
    }

    static string Label(string name)
    {
        return Find(name).GetComponent<Text>().text;
    }

    [Fact]
    public void SplashLoadsTheMainMenuAfterThreeSeconds()
    {
        Program.Load("splash");
        // 2.98 s is 179 frames after rounding, one short of 180 = 3 s, so the level must still be
        // splash; the next frame reaches 3 s.
        Run("wait 2.98");
        Assert.Equal("splash", Engine.level);
        Run(Frames(1));
        Assert.Equal("mainMenu", Engine.level);
    }

    [Theory]
    [InlineData("Play", "scene 1")]
    [InlineData("Controls", "controls")]
    [InlineData("Credits", "credits")]
    public void MenuButtonsPlayTheirClickAndLoadTheirLevel(string button, string level)
    {
        Program.Load("mainMenu");
        // Do loads the asked-for level right after the click, so Engine.level has changed by the
        // time Run returns.
        Assert.Contains(button + " plays its sound", Run("click " + button));
        Assert.Equal(level, Engine.level);
    }

    [Fact]
    public void SignInAndScoresOpenGameJoltsWindows()
    {
        Program.Load("mainMenu");
        Assert.Contains("sign-in window opened", Run("click SignIn"));
        Assert.Contains("leaderboards window opened", Run("click Scores"));
    }

    [Fact]
    public void LabelFollowsGameJoltsCurrentUser()
    {
        Program.Load("mainMenu");
        Run(Frames(1));
        Assert.Equal("Not Signed in to GameJolt!", Label("SignedIn"));
        // The singleton is static and shared with every test, so its user is put back in finally.
        var manager = GameJolt.API.Core.MonoSingleton<GameJolt.API.Manager>.Instance;
        manager.CurrentUser = new GameJolt.API.Objects.User();
        try
        {
            Run(Frames(1));
            Assert.Equal("Signed in to GameJolt!", Label("SignedIn"));
        }
        finally
        {
            manager.CurrentUser = null;
        }
    }

    [Fact]
    public void MenusUnlockTheCursorAfterSomethingLockedIt()
    {
        Program.Load("mainMenu");
        // Cursor is static and Load doesn't reset it, so the test locks it itself; the Mouse
        // object that Load adds to mainMenu must undo that within one frame.
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
        Run(Frames(1));
        Assert.True(Cursor.visible);
        Assert.Equal(CursorLockMode.None, Cursor.lockState);
    }

    [Fact]
    public void TVShowsItsFourPicturesInTurnAgainAndAgain()
    {
        Program.Load("mainMenu");
        var screen = Find("TV").GetComponent<Renderer>().material;
        // The frames add up, so the pictures are checked after 1, 6, 11, 16 and 22 frames, the
        // last past picture4 and back at the first.
        foreach (var (frames, picture) in new[] { (1, "picture1"), (5, "picture2"), (5, "picture3"), (5, "picture4"), (6, "picture1") })
        {
            Run(Frames(frames));
            Assert.Equal(picture, screen.mainTexture.name);
        }
    }

    [Fact]
    public void LinesThatCantBeCarriedOutAreAnsweredAndTheGameGoesOn()
    {
        Program.Load("mainMenu");
        // Each answer comes back as text and leaves the level as it was: an unknown word, a wait
        // that isn't a number, and a touch whose second name matches nothing.
        Assert.Equal("unknown line: jump", Program.Do("jump"));
        Assert.Equal("unknown line: wait soon", Program.Do("wait soon"));
        Assert.Equal("no object is named or tagged Nobody", Program.Do("touch Play Nobody"));
        Assert.Equal("mainMenu", Engine.level);
    }

    [Fact]
    public void FansComeInRoundsAndTheNextRoundBeginsFiveSecondsAfterTheLastFan()
    {
        Program.Load("scene 1");
        Run(Frames(1));
        var players = GameObject.FindGameObjectsWithTag("player");
        Assert.Single(players);
        Assert.Equal(Find("playerSpawn").transform.position, players[0].transform.position);
        var spawns = Engine.objects.Where(o => o.name.StartsWith("spawnPoint")).Select(o => o.transform.position).ToList();
        // Counting the first frame, the checks fall at about 11.9, 12.1, 14.1, 16.1 and 20.1 s: no
        // fan yet, then one, two and three, and no fourth.
        foreach (var (wait, fans) in new[] { ("11.9", 0), ("0.2", 1), ("2", 2), ("2", 3), ("4", 3) })
        {
            Run("wait " + wait);
            Assert.Equal(fans, GameObject.FindGameObjectsWithTag("fan").Length);
        }
        Assert.All(GameObject.FindGameObjectsWithTag("fan"), fan => Assert.Contains(fan.transform.position, spawns));
        // destroy removes every fan at once; the label must still read 1 at 4.9 s after that and 2
        // at 5.1 s.
        Run("destroy fan", "wait 4.9");
        Assert.Equal("1", Label("Round"));
        Run("wait 0.2");
        Assert.Equal("2", Label("Round"));
        Run("wait 8.1");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("fan").Length);
        Run("wait 4");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("fan").Length);
        // Round 3's last fan comes after the others are gone; the round waits for it.
        Run("destroy fan", "wait 14");
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("fan").Length);
        Run("destroy fan", "wait 7");
        Assert.Equal("3", Label("Round"));
        Assert.Single(GameObject.FindGameObjectsWithTag("fan"));
        // Each fan has its own chance of being the rare kind.
        var kinds = new System.Collections.Generic.List<string>();
        // Do's answer is ignored here, since there may be no fan to destroy in a given second.
        for (var second = 0; second < 1200; second++)
        {
            Run("wait 1");
            kinds.AddRange(GameObject.FindGameObjectsWithTag("fan").Select(fan => fan.name));
            Program.Do("destroy fan");
        }
        Assert.Contains("fan10", kinds);
        Assert.Contains(kinds, kind => kind != "fan10");
    }

    [Fact]
    public void SubsAddUpWithTheirSoundsAndGoToHealth()
    {
        Program.Load("scene 1");
        var health = Find("Health").AddComponent<HealthProbe>();
        Run(Frames(1));
        Assert.Equal("Subs:0", Label("Score"));
        var output = Run("send Score Add1", "send Score Add10", "send Score Add100", "send Score Add1000", "wait 0.5");
        // Counts lines equal to the sound line exactly: 1 + 2 + 4 + 11 = 18 sounds for the four
        // messages.
        Assert.Equal(1 + 2 + 4 + 11, output.Split('\n').Count(l => l == "Score plays its sound"));
        Assert.Equal("Subs:136", Label("Score"));
        // The probe got the same total through the Score message.
        Assert.Equal(136, health.score);
    }

    [Fact]
    public void LimbsSwingInTurnWhileAKeyIsHeldAndRestOnceItIsLetGo()
    {
        Program.Load("scene 1");
        Func<Vector3[]> limbs = () => new[] { "foot1", "foot2", "hand1", "hand2" }.Select(n => Find(n).transform.localPosition).ToArray();
        // The key stays held across lines, since only hold and release change the held names.
        Run("hold d", Frames(1));
        Assert.Equal(new[] { new Vector3(-2, 0, 0), new Vector3(2, 0, 0), new Vector3(13, 12.5f, 8), new Vector3() }, limbs());
        Run(Frames(10));
        Assert.Equal(new[] { new Vector3(2, 0, 0), new Vector3(-2, 0, 0), new Vector3(), new Vector3(13, 12.5f, -6) }, limbs());
        Run("release d", Frames(1));
        // new Vector3[4] is four zero vectors, so every limb is back at the origin of its local
        // position.
        Assert.Equal(new Vector3[4], limbs());
    }

    [Fact]
    public void PickupSpinsAndGivesThePlayerAWeaponButNotAFan()
    {
        Program.Load("scene 1");
        var pickup = Find("pickup");
        Run(Frames(1));
        // One frame of spinning moves the rotation off the identity (0, 0, 0, 1).
        Assert.NotEqual(new Quaternion(0, 0, 0, 1), pickup.transform.rotation);
        // Past 12 s the first fan is in the scene, so there is a fan to touch.
        Run("wait 12.1");
        // Touching with a fan prints nothing and leaves the pickup, and the gun is then still
        // nullweapon.
        Assert.Equal("", Run("touch pickup fan", Frames(1)));
        Assert.Contains(pickup, Engine.objects);
        Assert.Equal("nullweapon", Find("gun").name);
        // Touching with the player plays its sound; the pickup is gone after Do's Flush, and one
        // gun of the four other kinds is left.
        Assert.Contains(Find("player").name + " plays its sound", Run("touch pickup player", Frames(1)));
        Assert.DoesNotContain(pickup, Engine.objects);
        Assert.Single(GameObject.FindGameObjectsWithTag("gun"));
        Assert.Contains(Find("gun").name, new[] { "taser", "paintballGun", "potatoCannon", "fireExtinguisher" });
    }

    [Fact]
    public void HeldGunStandsAboveTheWeaponLocationTurnedFromItInEachView()
    {
        Program.Load("scene 1");
        var location = Find("weaponLocation").transform;
        // Turning the location 30° about y makes the rotation check depend on the location's own
        // turn.
        location.Rotate(0, 30, 0);
        Run(Frames(2));
        foreach (var (view, lift) in new[] { ("Cam2", 1f), ("Cam3", 1f), ("Cam1", 1.5f) })
        {
            Run("send player " + view, Frames(1));
            var gun = Find("gun").transform;
            Assert.Equal(location.position + new Vector3(0, lift, 0), gun.position);
            var a = gun.rotation;
            var b = location.rotation;
            // The absolute dot product of two unit quaternions is the cosine of half the angle
            // between them; √0.5 = cos 45°, so the gun must be turned 90° from the location, to 4
            // decimal places.
            Assert.Equal(Math.Sqrt(0.5), Math.Abs(a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w), 4);
        }
    }
}
