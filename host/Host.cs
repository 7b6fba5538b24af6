// Plays the Unity engine's part, on the stand-in in stubs/: builds each scene's objects with the fields
// its inspector would set, calls Start on load and Update on every shown object each frame, and turns
// the typed commands into button presses, contacts and mouse clicks.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Audio;

/// <summary>
/// Holds one scene at a time: each scene method builds its objects through Make, which lists them
/// in objects, and its clickable ones through Control, which also stores their press action in
/// controls.
/// </summary>
public class Host
{
    readonly TextWriter output;
    /// <summary>
    /// Keyed by the names scripts pass to Application.LoadLevel; Frame leaves the current scene in
    /// place for a name missing here.
    /// </summary>
    readonly Dictionary<string, Action> scenes;
    readonly Dictionary<GameObject, Action<string>> controls = new Dictionary<GameObject, Action<string>>();
    /// <summary>
    /// One mixer for the host's whole life, handed to each Settings scene, so a volume set there is
    /// still shown after the scene changes.
    /// </summary>
    readonly AudioMixer mixer = new AudioMixer();
    readonly List<GameObject> objects = new List<GameObject>();
    public string SceneName;
    public bool Ended;

    /// <summary>
    /// The prefs file is read before the host is built, so the scripts of the first scenes already
    /// see the last run's values.
    /// </summary>
    public static void Main()
    {
        PlayerPrefs.KeepIn("playerprefs.txt");
        var host = new Host(Console.Out);
        string line;
        while (!host.Ended && (line = Console.ReadLine()) != null)
        {
            // Bad input is reported and skipped: "wait x" fails in int.Parse, "pref" alone indexes
            // past the words, and "click Volume" with no value passes null to float.Parse.
            try { host.Do(line); }
            catch (Exception e) when (e is FormatException or IndexOutOfRangeException or ArgumentNullException) { Console.WriteLine($"{line}: {e.Message}"); }
        }
        PlayerPrefs.Save();
    }

    public Host(TextWriter output)
    {
        this.output = output;
        scenes = new Dictionary<string, Action> { ["Start"] = Start, ["Menu"] = Menu, ["Settings"] = Settings, ["Career"] = Career, ["Game"] = Game };
        Time.deltaTime = 1f / 60;
        // Application is static, so a quit asked of an earlier host in the same process must not
        // end this one.
        Application.quitRequested = false;
        Load("Start");
        // The first frame runs the Start scene's scripts; the tests find the host in Menu once the
        // constructor returns.
        Frame();
    }

    public void Load(string name)
    {
        objects.Clear();
        controls.Clear();
        SceneName = name;
        scenes[name]();
        output.WriteLine("scene " + name);
        // Start goes only to objects shown at load, over a copy of the list; an object shown later
        // never gets it.
        foreach (var o in objects.Where(o => o.activeInHierarchy).ToList()) o.SendMessage("Start");
    }

    public GameObject Find(string name) => objects.FirstOrDefault(o => o.name == name);

    // Carries out one command; every one but show and pref is followed by a frame.
    public void Do(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var command = words.FirstOrDefault();
        // How many words after the command name objects: "touch Ball Out" looks up Ball and Out,
        // while "click Volume -20" looks up only Volume and keeps -20 as the value.
        var named = command is "click" or "mouse" ? 1 : command is "touch" or "stay" or "bounce" ? 2 : 0;
        var found = words.Skip(1).Take(named).Select(Find).ToArray();
        // Too few words ("touch Ball") or an unknown name both stop here, before any frame.
        if (found.Length < named || found.Contains(null))
        {
            output.WriteLine($"{line}: no such object in {SceneName}");
            return;
        }
        switch (command)
        {
            case "click":
                // A control under a hidden parent, such as Serve inside a hidden ServePanel,
                // counts as hidden too.
                if (!controls.TryGetValue(found[0], out var press) || !found[0].activeInHierarchy)
                {
                    output.WriteLine(words[1] + " can't be clicked");
                    return;
                }
                press(words.ElementAtOrDefault(2));
                break;
            case "mouse": found[0].SendMessage("OnMouseDown"); break;
            case "touch": Contact(found, "OnTriggerEnter", o => o.GetComponent<Collider>()); break;
            case "stay": Contact(found, "OnTriggerStay", o => o.GetComponent<Collider>()); break;
            case "bounce": Contact(found, "OnCollisionEnter", o => new Collision { gameObject = o }); break;
            // Frame clears it after every Update has run, so the press lasts exactly one frame.
            case "fire": Input.buttonsDown.Add("Fire1"); break;
            case "wait":
                // Counts from 1 because the frame after the switch is the last one: "wait 3" runs
                // two here and one below, and "wait 0" still runs one.
                for (var i = 1; i < int.Parse(words[1]); i++) Frame();
                break;
            case "show": Show(); return;
            case "pref": output.WriteLine($"{words[1]} = {PlayerPrefs.GetFloat(words[1])}"); return;
            case null: return;
            default: output.WriteLine("unknown command: " + line); return;
        }
        Frame();
    }

    /// <summary>
    /// Each side gets the other: for "touch Ball Out" the Ball's scripts get Out's Collider, then
    /// Out's scripts get the Ball's; bounce passes a Collision naming the other object instead.
    /// </summary>
    static void Contact(GameObject[] pair, string message, Func<GameObject, object> other)
    {
        pair[0].SendMessage(message, other(pair[1]));
        pair[1].SendMessage(message, other(pair[0]));
    }

    void Frame()
    {
        // Iterates a copy and checks each object at its turn, so one hidden by an earlier Update
        // in the same frame gets no Update itself.
        foreach (var o in objects.ToList()) if (o.activeInHierarchy) o.SendMessage("Update");
        Input.buttonsDown.Clear();
        Ended = Application.quitRequested;
        // Taken and cleared once all Updates have run, so a request is acted on once; the new
        // scene gets Start now but its first Update only with the next command.
        var level = Application.levelRequested;
        Application.levelRequested = null;
        if (level == null) return;
        if (scenes.ContainsKey(level)) Load(level);
        else output.WriteLine($"no scene {level}; {SceneName} stays");
    }

    /// <summary>
    /// Lists hidden objects too; the volume is 0 until something sets "Volume" on the mixer, since
    /// GetFloat then leaves it at its default.
    /// </summary>
    void Show()
    {
        foreach (var o in objects)
        {
            var line = $"{o.name} {(o.activeInHierarchy ? "shown" : "hidden")} at {o.transform.position}";
            if (o.GetComponent<TMP_Text>() is { } text) line += $" \"{text.text}\"";
            if (o.GetComponent<Rigidbody>() is { } body) line += $" velocity {body.velocity} gravity {(body.useGravity ? "on" : "off")}";
            if (o.GetComponent<AudioSource>() is { } sound) line += $" sounds {sound.timesPlayed}";
            output.WriteLine(line);
        }
        mixer.GetFloat("Volume", out var volume);
        output.WriteLine($"volume {volume}, quality {QualitySettings.GetQualityLevel()}");
    }

    /// <summary>
    /// Every object gets a Collider so it can be either side of touch or stay; a hidden parent
    /// hides all its children through activeInHierarchy.
    /// </summary>
    GameObject Make(string name, string tag = "Untagged", Vector3 position = default, GameObject parent = null, bool shown = true)
    {
        var o = new GameObject(name) { tag = tag };
        o.transform.position = position;
        o.transform.parent = parent?.transform;
        o.SetActive(shown);
        o.AddComponent<Collider>();
        objects.Add(o);
        return o;
    }

    GameObject Control(string name, Action<string> press, GameObject parent = null)
    {
        var o = Make(name, parent: parent);
        controls[o] = press;
        return o;
    }

    // A control that presses a script of its own.
    T Button<T>(string name, Action<T, string> press) where T : Component, new()
    {
        T script = null;
        // The lambda reads script only when clicked, and by then the assignment has given it the
        // component added here.
        return script = Control(name, value => press(script, value)).AddComponent<T>();
    }

    TMP_Text Text(string name) => Make(name).AddComponent<TMP_Text>();

    void SceneButton(string name, string scene) => Button<ButtonActions>(name, (b, _) => b.Schimba()).Nume = scene;

    void Start() => Make("Redirect").AddComponent<Scene>().Nume = "Menu";

    void Menu()
    {
        SceneButton("Play", "Game");
        SceneButton("Settings", "Settings");
        SceneButton("Career", "Career");
        Button<ButtonActions>("Quit", (b, _) => b.Iesi());
        Make("Clicks").AddComponent<SEcret1>();
        Button<Secret2>("Secret", (s, _) => s.SCH());
        foreach (var key in new[] { "C1", "C2", "C3" }) Choice(key + "+", key + "-", key);
        Make("Lock").AddComponent<Secret4>();
        Make("Garden").AddComponent<Planta>().G1 = Make("Plant", shown: false);
        var defaults = Make("Defaults");
        foreach (var (key, value) in new[] { ("spd", 6.5f), ("Pal", 1f), ("Bal", 1f) })
        {
            var op = defaults.AddComponent<DefaultOp>();
            op.OP = key;
            op.Num = value;
        }
    }

    void Choice(string next, string previous, string key)
    {
        Button<Valoare>(next, (v, _) => v.Switch()).Nume = key;
        Button<Valoare>(previous, (v, _) => v.Switch1()).Nume = key;
    }

    void Settings()
    {
        Button<SettingsMenu>("Volume", (s, value) => s.SetVolume(float.Parse(value, CultureInfo.InvariantCulture))).Audio = mixer;
        Button<SettingsMenu>("Quality", (s, value) => s.Graphics(int.Parse(value))).Audio = mixer;
        foreach (var (name, speed) in new[] { ("Easy", 6.5f), ("Medium", 8f), ("Hard", 9.5f) })
        {
            var level = Button<SetValoare>(name, (s, _) => s.Switch());
            level.Nume = "spd";
            level.Numar = speed;
        }
        var labels = Make("Difficulty").AddComponent<DifficultyText>();
        labels.O1 = Make("EasyLabel");
        labels.O2 = Make("MediumLabel");
        labels.O3 = Make("HardLabel");
        Choice("Paddle+", "Paddle-", "Pal");
        Choice("Ball+", "Ball-", "Bal");
        Make("PaddleSkin").AddComponent<Ver>();
        Make("Chest").AddComponent<Rezultat>().G1 = Make("Prize", shown: false);
        SceneButton("Back", "Menu");
    }

    void Career()
    {
        var stats = Make("Stats").AddComponent<CareerStats>();
        stats.T1 = Text("Matches");
        stats.T2 = Text("Loses");
        stats.T3 = Text("Wins");
        SceneButton("Back", "Menu");
    }

    void Game()
    {
        // Tags J1 and J2 match the keys given to ScoreSistem below; each serve point stands one
        // unit in front of its paddle, at height 1.
        var player = Make("Player", "J1", new Vector3(0, 0, -10));
        var opponent = Make("Opponent", "J2", new Vector3(0, 0, 10));
        var ball = Make("Ball", "Ball");
        var panel = Make("ServePanel");
        var move = player.AddComponent<Move>();
        (move.speed, move.Misca, move.force, move.UpForce, move.offsetValue, move.Daca) = (0.5f, 8, 10, 3, 1, true);
        (move.Oponent, move.Ball, move.Buton, move.Ad) = (opponent.transform, ball.transform, panel, player.AddComponent<AudioSource>());
        move.punct = Make("YourServePoint", position: new Vector3(0, 1, -9)).transform;
        var op = opponent.AddComponent<Oponent>();
        (op.force, op.UpForce, op.offsetValue, op.Daca) = (10, 3, 1, true);
        (op.Oponent1, op.Ball, op.Buton, op.Ad) = (player.transform, ball.transform, panel, opponent.AddComponent<AudioSource>());
        op.punct = Make("TheirServePoint", position: new Vector3(0, 1, 9)).transform;
        var score = ball.AddComponent<ScoreSistem>();
        (score.Score1, score.Score2, score.Buton, score.Me) = ("J1", "J2", panel, ball);
        (score.rb, score.Ad) = (ball.AddComponent<Rigidbody>(), ball.AddComponent<AudioSource>());
        foreach (var (name, tag) in new[] { ("TableYours", "M1"), ("TableTheirs", "M2"), ("Out", "Out"), ("Floor", "F"), ("Block", "BLK") }) Make(name, tag);
        Control("Left", _ => move.Left());
        Control("Right", _ => move.Right());
        var board = Make("Scoreboard").AddComponent<ScoreText>();
        (board.T1, board.T2, board.WinLose) = (Text("OpponentScore"), Text("YourScore"), Text("Result"));
        SceneButton("Menu", "Menu");
        // SceneButton returns nothing, so the Menu button is found by name and hidden until the
        // match ends.
        board.Buton = Find("Menu");
        board.Buton.SetActive(false);
        board.Buton1 = panel;
        board.S1 = Control("Serve", _ => move.Serve(), panel);
        board.S2 = Control("TheirServe", _ => op.Serve(), panel);
        // Net starts hidden and Cursor shown; the KeptShownKeptHidden test finds both flipped
        // after one frame.
        board.gameObject.AddComponent<Activate>().G1 = Make("Net", shown: false);
        board.gameObject.AddComponent<INVAct>().G1 = Make("Cursor");
    }
}
