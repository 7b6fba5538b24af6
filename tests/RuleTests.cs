/*
 * Checks the game's scripts one at a time, outside any host: each test makes bare objects, sets
 * the fields a scene would set, calls the script's methods or sends Start and Update itself, and
 * checks prefs and object state. PrefsTest empties the static prefs before each test, and the
 * assembly attribute runs tests one after another so none sees another's prefs.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The prefs are static: each test starts from none.
public abstract class PrefsTest
{
    /// <summary>
    /// xUnit builds a new instance for each test, so this runs before every one.
    /// </summary>
    protected PrefsTest() => PlayerPrefs.DeleteAll();

    protected static T Make<T>(string name, string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(name) { tag = tag }.AddComponent<T>();
    }
}

// The rules that the jobs rest on, one script at a time.
public class RuleTests : PrefsTest
{
    /// <summary>
    /// Each row gives the tag the ball enters, Caz before, then J1 and J2 after: Out gives J1 the
    /// point at Caz 1 or 3, J2 at 4 and nobody at 0, while M2 gives J2 at 2 and J1 at 4.
    /// </summary>
    [Theory]
    [InlineData("Out", 1, 1, 0)]
    [InlineData("Out", 3, 1, 0)]
    [InlineData("Out", 4, 0, 1)]
    [InlineData("Out", 0, 0, 0)]
    [InlineData("F", 3, 1, 0)]
    [InlineData("F", 4, 0, 1)]
    [InlineData("M1", 3, 0, 1)]
    [InlineData("M2", 2, 0, 1)]
    [InlineData("M2", 4, 1, 0)]
    public void ScoreSistemGivesThePointOfItsTableAndResetsTheBall(string tag, float caz, float j1, float j2)
    {
        var score = Make<ScoreSistem>("Ball", "Ball");
        score.Score1 = "J1";
        score.Score2 = "J2";
        score.Buton = new GameObject("ServePanel");
        score.Buton.SetActive(false);
        score.rb = score.gameObject.AddComponent<Rigidbody>();
        // Both start non-zero so the reset to rest at the origin can be seen.
        score.rb.velocity = score.transform.position = new Vector3(1, 2, 3);
        score.Caz = caz;

        score.OnTriggerEnter(Make<Collider>("Surface", tag));

        Assert.Equal((j1, j2), (PlayerPrefs.GetFloat("J1"), PlayerPrefs.GetFloat("J2")));
        Assert.Equal(0, score.Caz);
        Assert.True(score.Buton.activeSelf);
        Assert.Equal((Vector3.zero, Vector3.zero), (score.rb.velocity, score.transform.position));
        Assert.False(score.rb.useGravity);
    }

    static ScoreText Scoreboard()
    {
        var board = Make<ScoreText>("Scoreboard");
        board.T1 = Make<TMP_Text>("OpponentScore");
        board.T2 = Make<TMP_Text>("YourScore");
        board.WinLose = Make<TMP_Text>("Result");
        board.Buton = new GameObject("Menu");
        board.Buton.SetActive(false);
        board.Buton1 = new GameObject("ServePanel");
        board.S1 = new GameObject("Serve");
        board.S2 = new GameObject("TheirServe");
        // Start first, as Load would, before any test sends Update.
        board.gameObject.SendMessage("Start");
        return board;
    }

    [Fact]
    public void ScoreTextEndsTheMatchAsALossWhenTheOpponentReaches11()
    {
        var board = Scoreboard();
        // J1 at 11 is the opponent reaching 11.
        PlayerPrefs.SetFloat("J1", 11);
        board.gameObject.SendMessage("Update");

        Assert.Equal("Loser!", board.WinLose.text);
        Assert.Equal((0f, 0f, 1f), (PlayerPrefs.GetFloat("J1"), PlayerPrefs.GetFloat("J2"), PlayerPrefs.GetFloat("Mat")));
        Assert.Equal((1f, 0f), (PlayerPrefs.GetFloat("Win"), PlayerPrefs.GetFloat("Los")));
        Assert.True(board.Buton.activeSelf);
        Assert.False(board.Buton1.activeSelf);
    }

    [Theory]
    [InlineData(4, true)]
    [InlineData(5, false)]
    [InlineData(10, true)]
    [InlineData(15, false)]
    [InlineData(20, true)]
    public void ScoreTextFlipsTheServerEveryFivePoints(float total, bool firstServes)
    {
        var board = Scoreboard();
        // J1 gets half and J2 the rest, e.g. 15 gives 7.5 and 7.5; the Serve object stays shown
        // while total / 5 rounds down to an even number: 4 and 10 give 0 and 2, while 5 and 15
        // give 1 and 3.
        PlayerPrefs.SetFloat("J1", total / 2);
        PlayerPrefs.SetFloat("J2", total - total / 2);
        board.gameObject.SendMessage("Update");

        Assert.Equal((firstServes, !firstServes), (board.S1.activeSelf, board.S2.activeSelf));
    }

    /// <summary>
    /// Rows give S4, Pal before, Switch or Switch1, and Pal after: the top is 4, or 5 once S4 is 1,
    /// and either end wraps to the other.
    /// </summary>
    [Theory]
    [InlineData(0, 4, true, 1)]
    [InlineData(1, 4, true, 5)]
    [InlineData(1, 5, true, 1)]
    [InlineData(1, 1, false, 5)]
    public void ValoareWrapsBothWays(float s4, float start, bool next, float expected)
    {
        var choice = Make<Valoare>("Paddle");
        choice.Nume = "Pal";
        PlayerPrefs.SetFloat("S4", s4);
        PlayerPrefs.SetFloat("Pal", start);

        if (next) choice.Switch(); else choice.Switch1();
        choice.gameObject.SendMessage("Update");

        Assert.Equal(expected, PlayerPrefs.GetFloat("Pal"));
    }

    // Its two combinations are opened in the secrets job's test.
    [Fact]
    public void Secret4IgnoresAWrongCombination()
    {
        // 2, 1, 4 is neither combination the secrets test uses.
        PlayerPrefs.SetFloat("C1", 2);
        PlayerPrefs.SetFloat("C2", 1);
        PlayerPrefs.SetFloat("C3", 4);

        Make<Secret4>("Lock").OnMouseDown();

        Assert.Equal((0f, 0f), (PlayerPrefs.GetFloat("S4"), PlayerPrefs.GetFloat("SS1")));
    }

    static Move Paddle()
    {
        var move = Make<Move>("Player", "J1");
        move.speed = 0.5f;
        move.Misca = 8;
        move.offsetValue = 1;
        move.Ad = move.gameObject.AddComponent<AudioSource>();
        move.Oponent = new GameObject("Opponent").transform;
        return move;
    }

    [Fact]
    public void MoveStopsPastMiscaStepsEitherSide()
    {
        var move = Paddle();
        // With speed 0.5, nine steps reach 4.5 and further Right presses leave it there; Left goes
        // through 0 to -4.5.
        for (var i = 0; i < 20; i++) move.Right();
        Assert.Equal(4.5f, move.transform.position.x);
        for (var i = 0; i < 40; i++) move.Left();
        Assert.Equal(-4.5f, move.transform.position.x);
    }

    [Theory]
    [InlineData("Right", -6, -2)]
    [InlineData("Left", 2, 6)]
    public void MoveSpinFollowsTheLastStep(string step, float min, float max)
    {
        var move = Paddle();
        move.gameObject.SendMessage(step);
        var ball = Make<Collider>("Ball", "Ball");
        ball.gameObject.AddComponent<Rigidbody>();

        var offsets = new List<float>();
        for (var i = 0; i < 200; i++)
        {
            move.OnTriggerEnter(ball);
            offsets.Add(move.Offset);
        }

        Assert.All(offsets, offset => Assert.InRange(offset, min, max));
        // Over 200 hits the offsets must cover at least 80% of the range, 3.2 of its 4 units.
        Assert.True(offsets.Max() - offsets.Min() >= (max - min) * 0.8f, "the offsets do not span their range");
    }
}
