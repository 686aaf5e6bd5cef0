/*
 * Plays the runner scene G12, in which obstacles come with a beep and key J jumps. A hit prints
 * Perdeu and stops all movement and sound.
 */
using Xunit;

public class RunnerTests
{
    [Fact]
    public void G12_AJumpInTimeClearsTheObstacleAndTheNextOneComes()
    {
        // By 5.8 seconds, a beep has played and an obstacle is on screen.
        string output = Play.Scene("G12", "wait 5.8");
        Assert.Contains("sound: Bip", output);
        string first = Play.Id(Play.Lines("Obstaculo(Clone)")[0]);

        output = Play.Run("key J", "wait 1.5");
        Assert.DoesNotContain("Perdeu", output);
        Assert.Contains("sound: Bip", output);
        var obstacles = Play.Lines("Obstaculo(Clone)");
        // The cleared obstacle has gone, and a new one, with another #id, is the only one.
        Assert.NotEqual(first, Play.Id(obstacles[0]));
        Assert.Single(obstacles);
        // The ground's offset has moved away from zero.
        Assert.NotEqual("(0.00, 0.00)", Play.Show("Chao").Split("offset=")[1].Trim());
    }

    [Fact]
    public void G12_AHitEndsTheRunAndNothingMovesOrBeepsAfter()
    {
        // With no jump, the first obstacle hits by 7 seconds.
        Assert.Contains("Perdeu", Play.Scene("G12", "wait 7"));
        string obstacle = Play.Show("Obstaculo(Clone)");
        string player = Play.Show("Jogador");

        // After the loss, a jump and 5 more seconds change no position and play no sound.
        string after = Play.Run("key J", "wait 5");
        Assert.DoesNotContain("sound:", after);
        Assert.Equal(obstacle, Play.Show("Obstaculo(Clone)"));
        Assert.Equal(player, Play.Show("Jogador"));
        Assert.Single(Play.Lines("Obstaculo(Clone)"));
    }
}
