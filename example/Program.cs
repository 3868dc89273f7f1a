// The engine's part for the game: builds each scene by its level's name, with the scripts on their
// objects and their fields set as the editor would set them, runs frames of 1/60 s, and turns the
// lines typed on standard input into the player's input. Art and sounds are names only.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Program
{
    /// <summary>
    /// Each command's count of words after it; Do accepts a line only when it has exactly that
    /// many, so "touch a b" needs two names and "wait" needs one number.
    /// </summary>
    static Dictionary<string, int> words = new Dictionary<string, int>
    {
        { "wait", 1 }, { "click", 1 }, { "hold", 1 }, { "release", 1 }, { "touch", 2 }, { "send", 2 }, { "destroy", 1 }
    };

    /// <summary>
    /// Starts on the splash level and prints the scene once before any input, then again after
    /// every line, accepted or not; the loop ends when standard input closes.
    /// </summary>
    public static void Main()
    {
        Load("splash");
        Print();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            var answer = Do(line);
            if (answer != null) Console.WriteLine(answer);
            Print();
        }
    }

    // Carries out one typed line; returns the answer to a line that can't be carried out.
    public static string Do(string line)
    {
        // Runs of spaces count as one, so "wait  1" is read as "wait 1"; a blank line gives no
        // words and is answered as unknown.
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float seconds = 0;
        // The seconds of a wait are parsed with the invariant culture, so "0.5" reads the same on
        // any machine; "wait soon" fails here and no frame runs.
        if (w.Length == 0 || !words.TryGetValue(w[0], out var count) || w.Length != count + 1
            || (w[0] == "wait" && !float.TryParse(w[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)))
        {
            return "unknown line: " + line;
        }
        switch (w[0])
        {
            // hold and release only change the set of held names that Input.GetButton reads in
            // later frames; nothing moves until a wait.
            case "hold":
                Engine.held.Add(w[1]);
                return null;
            case "release":
                Engine.held.Remove(w[1]);
                return null;
            case "wait":
                // The seconds become whole frames by rounding, so "wait 2.98" runs 179 frames
                // (178.8 rounded) and "wait 0.001" runs none.
                for (var i = 0; i < Math.Round(seconds * 60); i++)
                {
                    Engine.Frame(1f / 60);
                    // A level asked for during a frame is loaded at once, and the rest of the same
                    // wait runs in the new level.
                    if (Engine.nextLevel != null) Load(Engine.nextLevel);
                }
                return null;
        }
        // Only touch names two objects; for send the second word is the message, not an object.
        // Each name gives the first object in scene order whose name or tag matches, so "fan"
        // picks one fan among several.
        var named = w.Skip(1).Take(w[0] == "touch" ? 2 : 1).Select(n => Engine.objects.Find(o => o.name == n || o.tag == n)).ToArray();
        // named starts at w[1], hence the +1 when the unmatched word is reported.
        var missing = Array.IndexOf(named, null);
        if (missing >= 0) return "no object is named or tagged " + w[missing + 1];
        // A click needs no receiver, so an object without OnMouseDown stays silent, while send
        // keeps the default that reports a missing receiver on standard error.
        if (w[0] == "click") named[0].SendMessage("OnMouseDown", SendMessageOptions.DontRequireReceiver);
        if (w[0] == "send") named[0].SendMessage(w[2]);
        // Every object with that name or tag is taken straight out of the list, not through
        // Object.Destroy, so "destroy fan" clears all fans at once.
        if (w[0] == "destroy") Engine.objects.RemoveAll(o => o.name == w[1] || o.tag == w[1]);
        if (w[0] == "touch")
        {
            // The second object's collider is the argument, as a trigger message carries the other
            // object's collider; objects made by Add have none unless Button or Prefab made them.
            var collider = named[1].GetComponent<Collider>();
            if (collider == null) return w[2] + " has no collider";
            named[0].SendMessage("OnTriggerEnter", collider, SendMessageOptions.DontRequireReceiver);
        }
        // Objects that scripts destroyed while handling the message leave the scene now, without
        // waiting for a frame, and a level asked for is loaded before the next line.
        Engine.Flush();
        if (Engine.nextLevel != null) Load(Engine.nextLevel);
        return null;
    }

    /// <summary>
    /// One line for the level, the running time and the cursor, then one per object in scene order
    /// with its position, rotation, and its Text or texture name when it has one.
    /// </summary>
    static void Print()
    {
        Console.WriteLine("level " + Engine.level + ", time " + Engine.time.ToString("0.00", CultureInfo.InvariantCulture)
            + ", cursor " + (Cursor.visible ? "visible" : "hidden") + " " + Cursor.lockState);
        foreach (var o in Engine.objects)
        {
            var text = o.GetComponent<Text>();
            var renderer = o.GetComponent<Renderer>();
            Console.WriteLine("  " + o.name + " " + o.transform.position + " " + o.transform.rotation
                + (text != null ? " \"" + text.text + "\"" : "")
                + (renderer != null && renderer.material.mainTexture != null ? " " + renderer.material.mainTexture.name : ""));
        }
    }

    /// <summary>
    /// Clear empties the scene and the coroutines, but Engine.time, the held names and the cursor
    /// carry over from the level before.
    /// </summary>
    public static void Load(string level)
    {
        Engine.Clear();
        Engine.level = level;
        Engine.nextLevel = null;
        // Every level but these two gets the Mouse object; a level with no builder below, such as
        // controls or credits, holds only it.
        if (level != "splash" && level != "scene 1") Add("Mouse").AddComponent<UnlockMouse>();
        if (level == "splash") Add("Splash").AddComponent<splash>();
        if (level == "mainMenu") MainMenu();
        if (level == "scene 1") Scene1();
    }

    static void MainMenu()
    {
        var play = Button("Play");
        // Each button's script gets the AudioSource on its own object, so the sound line names the
        // button.
        play.AddComponent<StartGame>().audio1 = play.AddComponent<AudioSource>();
        var controls = Button("Controls");
        controls.AddComponent<StartControls>().audio1 = controls.AddComponent<AudioSource>();
        var credits = Button("Credits");
        credits.AddComponent<StartCredits>().audio1 = credits.AddComponent<AudioSource>();
        Button("SignIn").AddComponent<SignInButton>();
        Button("Scores").AddComponent<ShowScores>();
        var label = Add("SignedIn");
        label.AddComponent<UserSignedIn>().t = label.AddComponent<Text>();
        var tv = Add("TV");
        // The four textures are named so that Print shows which one the renderer's material holds.
        tv.AddComponent<Renderer>();
        var screen = tv.AddComponent<TVScreen>();
        screen.t1 = new Texture { name = "picture1" };
        screen.t2 = new Texture { name = "picture2" };
        screen.t3 = new Texture { name = "picture3" };
        screen.t4 = new Texture { name = "picture4" };
    }

    /// <summary>
    /// Prefabs made here live only in the scripts' fields; the scene gets copies when scripts
    /// instantiate them, so at load it has no fans, guns or players.
    /// </summary>
    static void Scene1()
    {
        var round = Add("Round");
        round.AddComponent<RoundNumber>().t = round.AddComponent<Text>();
        var rounds = Add("RoundController").AddComponent<RoundController>();
        rounds.roundCounter = round;
        rounds.enemyFan = Prefab("fan1", "fan");
        rounds.enemyFan2 = Prefab("fan2", "fan");
        rounds.enemyFan3 = Prefab("fan3", "fan");
        rounds.enemyFan4 = Prefab("fan4", "fan");
        rounds.enemyFan5 = Prefab("fan5", "fan");
        rounds.enemyFan6 = Prefab("fan6", "fan");
        rounds.enemyFan7 = Prefab("fan7", "fan");
        rounds.enemyFan8 = Prefab("fan8", "fan");
        rounds.enemyFan9 = Prefab("fan9", "fan");
        rounds.enemyFan10 = Prefab("fan10", "fan");
        rounds.enemyControl = Prefab("fanControl", "fan");
        // Spawn points carry only their positions: the player's spot behind the origin and five in
        // a row at z 20, ten apart.
        rounds.playerSpawn = Add("playerSpawn", new Vector3(0, 0, -10));
        rounds.spawnPoint1 = Add("spawnPoint1", new Vector3(-20, 0, 20));
        rounds.spawnPoint2 = Add("spawnPoint2", new Vector3(-10, 0, 20));
        rounds.spawnPoint3 = Add("spawnPoint3", new Vector3(0, 0, 20));
        rounds.spawnPoint4 = Add("spawnPoint4", new Vector3(10, 0, 20));
        rounds.spawnPoint5 = Add("spawnPoint5", new Vector3(20, 0, 20));
        var location = Add("weaponLocation", new Vector3(1, 1, -9));
        // One set of gun prefabs is shared by all three characters' WeaponScripts, and each
        // character gets its WeaponScript after Prefab, so copies made later carry it.
        var guns = new[] { "taser", "paintballGun", "potatoCannon", "fireExtinguisher", "nullweapon" }.Select(n => Prefab(n, "gun")).ToArray();
        var characters = new[] { "jack", "mark", "felix" }.Select(n => Prefab(n, "player")).ToArray();
        foreach (var character in characters)
        {
            var weapons = character.AddComponent<WeaponScript>();
            weapons.weaponLocation = location;
            weapons.taser = guns[0];
            weapons.paintballGun = guns[1];
            weapons.potatoCannon = guns[2];
            weapons.fireExtinguisher = guns[3];
            weapons.nullweapon = guns[4];
            weapons.audio1 = character.AddComponent<AudioSource>();
        }
        rounds.jack = characters[0];
        rounds.mark = characters[1];
        rounds.felix = characters[2];
        var subs = Add("Score");
        var score = subs.AddComponent<Score>();
        score.t = subs.AddComponent<Text>();
        score.audio1 = subs.AddComponent<AudioSource>();
        // Health is a bare object with no component of its own here.
        score.Health = Add("Health");
        Add("foot1").AddComponent<RunAnimationFoot1>();
        Add("foot2").AddComponent<RunAnimationFoot2>();
        Add("hand1").AddComponent<RunAnimationHand1>();
        Add("hand2").AddComponent<RunAnimationHand2>();
        // Made with Button so that it has a collider for a touch line.
        Button("pickup").AddComponent<WeaponPickup>();
    }

    /// <summary>
    /// The object joins the scene at once; its position defaults to the origin.
    /// </summary>
    static GameObject Add(string name, Vector3 position = new Vector3())
    {
        var o = new GameObject(name);
        o.transform.position = position;
        Engine.objects.Add(o);
        return o;
    }

    // An object with a collider, as a button, a trigger or a body needs.
    static GameObject Button(string name)
    {
        var o = Add(name);
        o.AddComponent<Collider>();
        return o;
    }

    // Prefabs stand outside the scene: only their copies are in it.
    static GameObject Prefab(string name, string tag)
    {
        var o = new GameObject(name);
        o.tag = tag;
        // Each prefab gets a collider, so its copies can be touched.
        o.AddComponent<Collider>();
        return o;
    }
}
