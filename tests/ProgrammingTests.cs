/*
 * Plays the block-programming scene PA. Blocks are dragged from their category palettes into
 * AreaDeProgramacao, and key A runs the program. The map position, printed sounds and block rows
 * are then checked through show.
 */
using System.Linq;
using Xunit;

public class ProgrammingTests
{
    /// <summary>
    /// The palette copy of a block is the one shown at y 4.00, z 0.00. Copies placed in the area
    /// sit at y -4.
    /// </summary>
    static string Palette(string name) => Play.Id(Play.Lines(name).Single(l => l.Contains(", 4.00, 0.00)")));

    /// <summary>
    /// Drags each block ("Category/Block") into the programming area, opening its category when another is open.
    /// </summary>
    static void Program(params string[] blocks)
    {
        // Starts as null, so the first block always opens its category. Consecutive blocks of one
        // category open it once.
        string open = null;
        foreach (var block in blocks.Select(b => b.Split('/')))
        {
            if (block[0] != open)
            {
                Play.Run("dclick " + (open = block[0]));
            }
            Play.Run("drag " + block[1] + " AreaDeProgramacao");
        }
    }

    [Fact]
    public void PA_ALoop3BeforeRightMakesThreeMovesThenTheSoundPlays()
    {
        Play.Scene("PA");
        Program("Movimento/Start", "Controle/Loop3", "Movimento/Right", "Som/PlaySound1");
        // By now Controle and Som have been opened after Movimento, and Movimento shows half
        // alpha.
        Assert.Contains("RGBA(1.000, 1.000, 1.000, 0.500)", Play.Show("Movimento"));
        string output = Play.Run("key A");
        int moves = 0;
        bool moving = false;
        // Steps 0.02 seconds at a time, for at most 250 steps (5 seconds), until Som1 is heard.
        for (int frame = 0; frame < 250 && !output.Contains("sound: Som1"); frame++)
        {
            output += Play.Run("wait 0.02");
            string map = Play.Position("Mapa");
            // The map counts as moving while it is away from the origin, and it may only move to
            // negative x.
            bool now = map != "(0.00, 0.00, 0.00)";
            Assert.True(!now || map.StartsWith("(-"), map);
            // Each change from still to moving counts one move, so Loop3 must give three separate
            // moves.
            moves += now && !moving ? 1 : 0;
            moving = now;
        }
        Assert.Equal(3, moves);
        Assert.Contains("sound: Som1", output);
        Assert.Equal("(0.00, 0.00, 0.00)", Play.Position("Mapa"));
    }

    [Fact]
    public void PA_ASecondStartAndADropOutsideAreDestroyedAndTheRestCloseUp()
    {
        Play.Scene("PA");
        Program("Movimento/Start", "Movimento/Right", "Movimento/Up");
        // The placed Right is the one in the area row at y -4, not the palette copy at y 4.
        string placedRight = Play.Id(Play.Lines("Right").Single(l => l.Contains("-4.00, 0.00)")));

        // A second Start dropped into the area, and a Right dropped on the empty point 0 0, are
        // both destroyed. Each name then lists only its palette copy and one placed block.
        Play.Run("drag " + Palette("Start") + " AreaDeProgramacao", "drag " + Palette("Right") + " 0 0");
        Assert.Equal(2, Play.Lines("Start").Length);
        Assert.Equal(2, Play.Lines("Right").Length);

        // Removing the placed Right closes the gap, so Start and Up sit in the slots at x -9 and
        // -7, 2 apart.
        Play.Run("drag " + placedRight + " 0 0");
        Assert.Equal(new[] { "(-9.00, -4.00, 0.00)", "(-7.00, -4.00, 0.00)" },
            Play.Lines("Start").Concat(Play.Lines("Up")).Select(Play.Place).Where(p => p.Contains("-4.00, 0")));
        Assert.Single(Play.Lines("Right"));
    }

    [Fact]
    public void PA_InAFullAreaAClickLeavesAPlacedBlockOnItsSlotAndANewBlockIsDestroyed()
    {
        Play.Scene("PA");
        Program("Movimento/Start", "Movimento/Up", "Movimento/Down", "Movimento/Right", "Movimento/Left",
            "Movimento/JumpRight", "Movimento/JumpLeft");
        // Placed blocks are the lines in the area row that carry a colour field.
        string[] Placed() => Play.Run("show").Split('\n').Where(l => l.Contains("-4.00, 0.00) color=")).ToArray();
        string placedUp = Play.Id(Placed().Single(l => l.Contains(" Up ")));

        // Clicking a placed block speaks its slot's quadrant, Quadrante03 for the second slot, and
        // leaves it at (-7, -4).
        Assert.Contains("sound: Quadrante03", Play.Run("wait 1", "click " + placedUp, "wait 1.5"));
        Assert.Contains(Placed(), l => l.StartsWith(placedUp + " Up (-7.00, -4.00, 0.00)"));
        Assert.Equal(7, Placed().Length);

        // Seven blocks fill the area, so an eighth is destroyed. Only its palette copy and the
        // placed Down remain.
        Play.Run("drag " + Palette("Down") + " AreaDeProgramacao");
        Assert.Equal(7, Placed().Length);
        Assert.Equal(2, Play.Lines("Down").Length);
    }

    [Fact]
    public void PA_AStopBlockStopsTheLoopingSound()
    {
        Play.Scene("PA");
        Program("Movimento/Start", "Som/PlayBackgroundSound1", "Controle/Wait1Sec", "Parar/StopSound1", "Controle/Wait1Sec");

        // Half a second after the start, the first Wait1Sec still holds back StopSound1. After 1.1
        // seconds the stop has been printed.
        Assert.DoesNotContain("stop: Som1", Play.Run("wait 1", "key A", "wait 0.5"));
        Assert.Contains("stop: Som1", Play.Run("wait 0.6"));
    }

    [Fact]
    public void PA_DoubleTouchHoldsTheProgramUntilThePadIsDoubleClicked()
    {
        Play.Scene("PA");
        Program("Movimento/Start", "Controle/DoubleTouch", "Som/PlaySound1");

        // Neither a single click nor waiting releases DoubleTouch. Only a double click on Toque
        // does.
        Assert.DoesNotContain("sound: Som1", Play.Run("key A", "wait 3", "click Toque", "wait 1"));
        Assert.Contains("sound: Som1", Play.Run("dclick Toque", "wait 0.1"));
    }
}
