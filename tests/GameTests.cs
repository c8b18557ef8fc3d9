using UnityEngine;
using Xunit;

// The stand-in engine's state is shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly Scene scene = new Scene();

    public GameTests()
    {
        // PlayerPrefs stays in static memory for the whole run, so without this the "high" key
        // from an earlier test would still be set.
        PlayerPrefs.DeleteAll();
    }

    // Runs the commands through the scene and gives what the last one printed.
    string Run(params string[] commands)
    {
        string output = "";
        foreach (string command in commands) { output = scene.Run(command); }
        return output;
    }

    // A hold of the full 30 frames on a target, then the banner's 60 frames, then the ball leaves.
    string Hold(string target)
    {
        // The enter runs one frame and "frames 29" runs 29 more, so this output is the report of
        // the thirtieth frame.
        string output = Run("enter " + target, "frames 29");
        Run("frames 61", "exit " + target);
        return output;
    }

    /// <summary>
    /// The points are in the commands' top-origin pixels on the 1080 by 1920 screen, so x 540 is
    /// the horizontal centre.
    /// </summary>
    const string ScoreButton = "click 540 1600";
    const string PracticeButton = "click 540 1300";
    const string BackButton = "click 540 1700";

    [Fact]
    public void ScoreRoundCountsHoldsThenShowsTheResultAndHighScore()
    {
        Assert.Contains("label Time : 30:00 ", Run(ScoreButton));
        Assert.Contains("label score : 500 ", Hold("oozara"));
        Assert.Contains("label score : 2000 ", Hold("ken"));

        // 1000 frames at 1/30 s each is about 33 seconds, past the 30:00 that the timer showed at
        // the start.
        string result = Run("frames 1000");
        Assert.Contains("label 大皿 : 1 ", result);
        Assert.Contains("label とめけん:1 ", result);
        Assert.Contains("label Score:2000 ", result);
        Assert.Contains("label 2000 ", result);
        Assert.Equal(2000, PlayerPrefs.GetInt("high"));

        string menu = Run(BackButton);
        Assert.Contains("texture titletex ", menu);
        Assert.Contains("texture Scoretex ", menu);
    }

    [Fact]
    public void PracticeScoresWithoutTimerOrHighScore()
    {
        Assert.Contains("texture Backtex ", Run(PracticeButton));
        Assert.Contains("label score : 700 ", Hold("kozara"));

        string later = Run("frames 1000");
        Assert.Contains("label score : 700 ", later);
        // A practice round shows no timer label, and after 1000 frames its score still stands.
        Assert.DoesNotContain("Time", later);
        Assert.Equal(0, PlayerPrefs.GetInt("high"));

        Assert.Contains("texture titletex ", Run(BackButton));
    }

    [Fact]
    public void EachTargetIsWorthItsValue()
    {
        Run(PracticeButton);
        Assert.Contains("label score : 500 ", Hold("oozara"));
        // The scores add up: 500, then 500 + 700 = 1200, then + 1000 = 2200, then + 1500 = 3700,
        // so the four targets are worth 500, 700, 1000 and 1500.
        Assert.Contains("label score : 1200 ", Hold("kozara"));
        Assert.Contains("label score : 2200 ", Hold("tyuzara"));
        Assert.Contains("label score : 3700 ", Hold("ken"));
    }

    [Fact]
    public void AccelerometerTurnsThroughTheCameraIntoGravity()
    {
        Assert.Contains("gravity (0, -9.8, 0)", Run("tilt 0 -1 0"));
        // The camera quaternion turns 90 degrees about z, which takes the tilt (0, -1, 0) to (1,
        // 0, 0), scaled to 9.8.
        Assert.Contains("gravity (9.8, 0, 0)", Run("camera 0 0 0 0 0 0.7071 0.7071"));
    }

    [Fact]
    public void SuddenCameraMovesAreCountedOnce()
    {
        // The first frame runs Start before the camera jumps 30 along z; the five frames after it
        // leave the count at one.
        Assert.EndsWith("inputflag count 1, count2 0", Run("frames 1", "camera 0 0 30 0 0 0 1", "frames 5"));
        Assert.EndsWith("inputflag count 1, count2 0", Run("camera 0 0 50 0 0 0 1"));
        // Rotating the camera, with its position unchanged, raises count2 and leaves count alone.
        Assert.EndsWith("inputflag count 1, count2 1", Run("camera 0 0 50 0 0.9 0 0.436", "frames 5"));
        Assert.EndsWith("inputflag count 1, count2 1", Run("camera 0 0 50 0 0.5 0 0.866"));
    }

    [Fact]
    public void DistortionClampsLoudSamplesOnEitherSide()
    {
        // 0.5 and -0.9 come back unchanged, while 1.5 and -1.5 come back as 0.5 and -0.5.
        Assert.StartsWith("sound 0.5 -0.9 0.5 -0.5\n", Run("sound 0.5 -0.9 1.5 -1.5"));
    }

    [Fact]
    public void ShortHoldScoresNothingAndLeavingRestartsIt()
    {
        // Enter plus 28 frames is 29 frames, one short; leaving and coming back starts the count
        // again from the new enter.
        Run(PracticeButton, "enter oozara", "frames 28", "exit oozara", "enter oozara");
        Assert.Contains("label score : 0 ", Run("frames 28"));
        // The re-enter's frame plus 28 makes 29, so this one more frame is the thirtieth.
        Assert.Contains("label score : 500 ", Run("frames 1"));
    }

    [Fact]
    public void HoldScoresOnceUntilTheBallLeavesAndComesBack()
    {
        Run(PracticeButton, "enter tyuzara", "frames 29");
        Assert.Contains("label score : 1000 ", Run("frames 200"));
        // After the exit, a fresh hold of 30 frames scores the 1000 again.
        Assert.Contains("label score : 2000 ", Run("exit tyuzara", "enter tyuzara", "frames 29"));
    }

    [Fact]
    public void LowerScoreKeepsTheStoredHighScore()
    {
        Run(ScoreButton);
        Hold("tyuzara");
        Run("frames 1000", BackButton, ScoreButton);
        Hold("oozara");
        string result = Run("frames 1000");
        Assert.Contains("label Score:500 ", result);
        // The stored 1000 from the first round stays, because the second round's 500 is lower.
        Assert.Contains("label 1000 ", result);
    }

    [Fact]
    public void TouchOutsideTheButtonsLeavesTheMenu()
    {
        // (100, 100) hits none of the three buttons, so the menu stays up and no label is drawn.
        string menu = Run("click 100 100");
        Assert.Contains("texture Practicetex ", menu);
        Assert.Contains("texture Scoretex ", menu);
        Assert.DoesNotContain("label", menu);
    }
}
