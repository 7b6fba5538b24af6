/*
 * Plays each job as a player would, through Host.Do commands, and checks the prefs, shown and
 * hidden objects, positions and texts that result. Every test starts a fresh host through Run, all
 * writing to one StringWriter so reported messages can be searched, and the base class has already
 * emptied the prefs. One test instead runs Host.Main twice with the console redirected, to see
 * values saved to the file read back in the next run.
 */
using System;
using System.IO;
using TMPro;
using UnityEngine;
using Xunit;

// One test a job, through the host's scenes and commands.
public class JobTests : PrefsTest
{
    readonly StringWriter output = new StringWriter();

    // Starts the host, which is in Menu after its first frame, and gives it the commands.
    Host Run(params string[] commands)
    {
        // The constructor has already run the first frame, so the first command is given in Menu.
        var host = new Host(output);
        foreach (var command in commands) host.Do(command);
        return host;
    }

    static float Pref(string key) => PlayerPrefs.GetFloat(key);

    /// <summary>
    /// Counts a child of a hidden parent as hidden; an unknown name throws, since Find returns
    /// null.
    /// </summary>
    static bool Shown(Host host, string name) => host.Find(name).activeInHierarchy;

    static string Text(Host host, string name) => host.Find(name).GetComponent<TMP_Text>().text;

    [Fact]
    public void ChangeScene()
    {
        var host = Run();
        Assert.Equal("Menu", host.SceneName);
        host.Do("click Settings");
        host.Do("click Back");
        host.Do("click Play");
        Assert.Equal("Game", host.SceneName);

        // Loads a fresh Menu directly, then points the Career button at a scene the host lacks.
        host.Load("Menu");
        host.Find("Career").GetComponent<ButtonActions>().Nume = "Nowhere";
        host.Do("click Career");
        Assert.Equal("Menu", host.SceneName);
        Assert.Contains("no scene Nowhere", output.ToString());
    }

    [Fact]
    public void Quit() => Assert.True(Run("click Quit").Ended);

    [Fact]
    public void Steer()
    {
        var host = Run("click Play", "click Right");
        var move = host.Find("Player").GetComponent<Move>();
        Assert.Equal((0.5f, 1f), (move.transform.position.x, move.Effect));
        // Effect is still 1 after 99 frames from the press (one after the click, 98 here) and 0
        // after the 100th.
        host.Do("wait 98");
        Assert.Equal(1, move.Effect);
        host.Do("wait 1");
        Assert.Equal(0, move.Effect);
    }

    [Fact]
    public void Serve()
    {
        var host = Run("click Play", "click Serve");
        var ball = host.Find("Ball").transform;
        Assert.Equal(new Vector3(0, 1, -9), ball.position);
        Assert.False(Shown(host, "ServePanel"));
        Assert.Equal(Quaternion.identity, host.Find("Player").transform.rotation);

        host.Do("touch Ball Out");
        host.Do("click Serve");
        Assert.Equal(Vector3.zero, ball.position);

        var opponent = host.Find("Opponent").transform;
        var before = opponent.position.z;
        // A point total of 5 hands the serve over, as the rule tests show, so TheirServe is shown
        // after the wait.
        PlayerPrefs.SetFloat("J1", 5);
        host.Do("wait 20");
        host.Do("click TheirServe");
        Assert.Equal(new Vector3(0, 1, 9), ball.position);
        var back = opponent.position.z;
        Assert.InRange(before - back, 6.3f, 6.5f);
        host.Do("wait 18");
        Assert.Equal(back, opponent.position.z);
        host.Do("wait 1");
        // The opponent stays back for 19 frames after its serve (one after the click, 18 waited)
        // and moves 6.5 forward on the 20th.
        Assert.Equal(back + 6.5f, opponent.position.z, 3);
    }

    [Fact]
    public void ReturnTheBall()
    {
        var host = Run("click Play", "touch Player Ball");
        var velocity = host.Find("Ball").GetComponent<Rigidbody>().velocity;
        Assert.Equal(1, host.Find("Player").GetComponent<AudioSource>().timesPlayed);
        Assert.InRange(velocity.x, -1, 1);
        // y and z equal the UpForce and force that the Game scene gives Move.
        Assert.Equal((3f, 10f), (velocity.y, velocity.z));
    }

    [Fact]
    public void ComputerOpponent()
    {
        var host = Run("click Play", "wait 1");
        var opponent = host.Find("Opponent");
        host.Find("Ball").transform.position = new Vector3(6, 1, 0);
        host.Do("wait 30");
        // Consistent with the opponent moving toward the ball at 6.5 a second from the spd
        // default: 30 frames × 1/60 × 6.5 = 3.25, and the next 30 frames cover the 2.75 left.
        Assert.Equal(3.25f, opponent.transform.position.x, 3);
        host.Do("wait 30");
        host.Do("stay Opponent Block");
        Assert.Equal(new Vector3(6, 0, 10), opponent.transform.position);

        host.Do("touch Opponent Ball");
        var velocity = host.Find("Ball").GetComponent<Rigidbody>().velocity;
        Assert.Equal(1, opponent.GetComponent<AudioSource>().timesPlayed);
        Assert.InRange(velocity.z, -10, -9.5f);
        Assert.Equal(3, velocity.y);
    }

    [Fact]
    public void ScoreARally()
    {
        // In the prefs J2 holds your score and J1 the opponent's, as the scoreboard's texts show
        // in the next test.
        var host = Run("click Play", "click Serve", "touch Player Ball", "bounce Ball TableTheirs", "touch Ball Out");
        var ball = host.Find("Ball");
        Assert.Equal((0f, 1f), (Pref("J1"), Pref("J2")));
        Assert.Equal((Vector3.zero, Vector3.zero), (ball.transform.position, ball.GetComponent<Rigidbody>().velocity));
        Assert.False(ball.GetComponent<Rigidbody>().useGravity);
        Assert.True(Shown(host, "ServePanel"));
        Assert.Equal(1, ball.GetComponent<AudioSource>().timesPlayed);
        // Two bounces on your side give the opponent the point, as on theirs they give it to you.
        host.Do("bounce Ball TableYours");
        host.Do("touch Ball TableYours");
        Assert.Equal((1f, 1f), (Pref("J1"), Pref("J2")));
    }

    [Fact]
    public void ScoreboardAndMatchEnd()
    {
        var host = Run("click Play", "bounce Ball TableTheirs", "touch Ball Out");
        Assert.Equal(("Opponents score: 0", "Your score: 1"), (Text(host, "OpponentScore"), Text(host, "YourScore")));
        // One short of 11, so the next point ends the match.
        PlayerPrefs.SetFloat("J2", 10);
        host.Do("bounce Ball TableTheirs");
        host.Do("touch Ball Out");
        Assert.Equal("Winner!", Text(host, "Result"));
        Assert.Equal((0f, 0f, 1f, 1f), (Pref("J1"), Pref("J2"), Pref("Mat"), Pref("Los")));
        Assert.True(Shown(host, "Menu"));
        Assert.False(Shown(host, "ServePanel"));
    }

    // The values of one start of the host are read in the next.
    [Fact]
    public void CareerStatsLastToTheNextStart()
    {
        // A fresh directory, so playerprefs.txt starts absent and is written there.
        Environment.CurrentDirectory = Directory.CreateTempSubdirectory().FullName;
        PlayerPrefs.SetFloat("Mat", 3);
        PlayerPrefs.SetFloat("Win", 1);
        PlayerPrefs.SetFloat("Los", 2);
        // Empty input ends Main's loop at once, so this run only saves the three values.
        Start("");
        // Emptied so the second run can get the values only from the file.
        PlayerPrefs.DeleteAll();
        var shown = Start("click Career\nwait 1\nshow");
        Assert.Contains("\"Matches played: 3\"", shown);
        Assert.Contains("\"Loses: 1\"", shown);
        Assert.Contains("\"Wins: 2\"", shown);
    }

    static string Start(string input)
    {
        var shown = new StringWriter();
        // Main builds its host on Console.Out, so swapping it first captures everything the run
        // writes.
        Console.SetIn(new StringReader(input));
        Console.SetOut(shown);
        Host.Main();
        return shown.ToString();
    }

    [Fact]
    public void Difficulty()
    {
        var host = Run("wait 1");
        Assert.Equal(6.5f, Pref("spd"));
        host.Do("click Settings");
        // Hard writes 9.5 and leaves only its own label shown.
        host.Do("click Hard");
        Assert.Equal(9.5f, Pref("spd"));
        Assert.Equal((false, false, true), (Shown(host, "EasyLabel"), Shown(host, "MediumLabel"), Shown(host, "HardLabel")));
        host.Do("click Back");
        host.Do("click Play");
        host.Do("wait 1");
        Assert.Equal(9.5f, host.Find("Opponent").GetComponent<Oponent>().speed);
    }

    [Fact]
    public void SoundAndGraphics()
    {
        Run("click Settings", "click Volume -20", "click Quality 2", "show");
        Assert.Contains("volume -20, quality 2", output.ToString());
    }

    [Fact]
    public void PaddleAndBallChoice()
    {
        var host = Run("click Settings", "click Paddle-", "click Ball+");
        // Paddle- from the default 1 wraps round to 4, and Ball+ steps to 2.
        Assert.Equal((4f, 2f), (Pref("Pal"), Pref("Bal")));
        Assert.Equal(4, host.Find("PaddleSkin").GetComponent<Ver>().Ver1);
    }

    [Fact]
    public void Secrets()
    {
        var host = Run("click Secret");
        Assert.Equal(0, Pref("S2"));
        // Thirty fire presses between two clicks of Secret set both S1 and S2; a click before them
        // sets nothing.
        for (var i = 0; i < 30; i++) host.Do("fire");
        host.Do("click Secret");
        Assert.Equal((1f, 1f), (Pref("S1"), Pref("S2")));

        host.Do("click Settings");
        host.Do("mouse Chest");
        Assert.Equal(1, Pref("Pal"));
        host.Do("click Back");
        // The first sequence of presses sets S4 and the second shows Plant;
        // Secret4IgnoresAWrongCombination covers a wrong one.
        foreach (var press in new[] { "C1-", "C1-", "C2+", "C3-" }) host.Do("click " + press);
        host.Do("mouse Lock");
        Assert.Equal(1, Pref("S4"));
        foreach (var press in new[] { "C1+", "C1+", "C2+", "C3-", "C3-" }) host.Do("click " + press);
        host.Do("mouse Lock");
        Assert.True(Shown(host, "Plant"));

        host.Do("click Settings");
        Assert.False(Shown(host, "Prize"));
        host.Do("mouse Chest");
        Assert.True(Shown(host, "Prize"));
        Assert.Equal((5f, 5f), (Pref("Pal"), Pref("Bal")));
    }

    [Fact]
    public void KeptShownKeptHidden()
    {
        var host = Run("click Play");
        Assert.Equal((false, true), (Shown(host, "Net"), Shown(host, "Cursor")));
        host.Do("wait 1");
        Assert.Equal((true, false), (Shown(host, "Net"), Shown(host, "Cursor")));
    }
}
