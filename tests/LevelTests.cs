// One class, as the stand-in's scene is static; tests read the lines that dotnet run prints.
using UnityEngine.SceneManagement;
using Xunit;

public class LevelTests
{
    /// <summary>
    /// xUnit makes a new instance for each test, so this gives each test a freshly loaded scene.
    /// </summary>
    public LevelTests() => Level.Load();

    /// <summary>
    /// Plays the given line for one frame, then empty lines until frames in all have run, and
    /// returns the last printed line; Play(30, "left") is one "left" frame and 29 empty ones.
    /// </summary>
    static string Play(int frames, string line = "")
    {
        for (line = Level.Play(line); --frames > 0;) line = Level.Play("");
        return line;
    }

    [Fact]
    public void OrbRollsForward()
    {
        // 2.00 after 50 frames here and 1.20 after 30 in the next test both come to 0.04 per
        // played frame.
        Assert.StartsWith("orb (0.00, 0.00, 2.00)", Play(50));
    }

    [Fact]
    public void ButtonSlidesOneLane()
    {
        Assert.StartsWith("orb (-1.00, 0.00, 1.20) lane 1", Play(30, "left"));
    }

    [Fact]
    public void EdgePressDoesNothingAndPressDuringSlideWaits()
    {
        Play(30, "left");
        Assert.StartsWith("orb (-1.00, 0.00, 2.40) lane 1", Play(30, "left"));
        Assert.Contains("lane 2", Play(30, "right"));
        Level.Load();
        // A right press one frame into a left slide leaves lane 1; after 58 more frames the orb is
        // back in lane 2 at x 0, and z 2.40 is 60 frames at 0.04.
        Play(1, "left");
        Assert.Contains("lane 1", Play(1, "right"));
        Assert.StartsWith("orb (0.00, 0.00, 2.40) lane 2", Play(58));
    }

    [Fact]
    public void KeysGrowAndShrink()
    {
        // Each key lasts one frame, so W then X are separate presses.
        Assert.Contains("scale 1.10", Play(1, "W"));
        Assert.Contains("scale 1.00", Play(1, "X"));
    }

    [Fact]
    public void ScaleEasesBackWhenNoSlideRuns()
    {
        Assert.Contains("scale 1.10", Play(25, "W left"));
        Assert.Contains("scale 1.09", Play(5));
        Level.Load();
        Play(1, "X");
        Assert.Contains("scale 0.91", Play(3));
    }

    [Fact]
    public void LethalEndsVictoryWinsOtherTagsDoNothing()
    {
        // The player carries no tag, so hitting it must leave the scene name unchanged.
        Level.orb.Hit(Level.player);
        Assert.Equal("Level", SceneManager.name);
        Play(1, "goal");
        Assert.Equal("Victory", SceneManager.name);
        Level.Load();
        Play(1, "pin");
        Assert.Equal("Game over", SceneManager.name);
    }

    [Fact]
    public void CameraKeepsItsOffset()
    {
        // Matches the (0, 3, -6) offset that Load sets, added to an orb at (1, 0, 1.20), the
        // mirror of the left slide.
        Assert.Contains("camera (1.00, 3.00, -4.80)", Play(30, "right"));
    }

    [Fact]
    public void PlayerIsPushedByTheAxesTimesThrust()
    {
        // The axes stay set in Input.axes, so all ten frames push the player with them.
        Assert.EndsWith("player (0.11, 0.00, -0.11)", Play(10, "Horizontal=1 Vertical=-1"));
    }
}
