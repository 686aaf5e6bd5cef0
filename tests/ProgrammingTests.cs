using System.Linq;
using Xunit;

public class ProgrammingTests
{
    static string Palette(string name) => Play.Id(Play.Lines(name).Single(l => l.Contains(", 4.00, 0.00)")));

    [Fact]
    public void PA_ALoop3BeforeRightMakesThreeMovesThenTheSoundPlays()
    {
        Play.Scene("PA", "dclick Movimento", "drag Start AreaDeProgramacao", "drag Loop3 AreaDeProgramacao", "drag Right AreaDeProgramacao");
        Play.Run("dclick Som", "drag PlaySound1 AreaDeProgramacao");
        Assert.Contains("RGBA(1.000, 1.000, 1.000, 0.500)", Play.Show("Movimento"));

        string output = Play.Run("key A");
        int moves = 0;
        bool moving = false;
        for (int frame = 0; frame < 250 && !output.Contains("sound: Som1"); frame++)
        {
            output += Play.Run("wait 0.02");
            string map = Play.Position("Mapa");
            bool now = map != "(0.00, 0.00, 0.00)";
            Assert.True(!now || map.StartsWith("(-"), map);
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
        Play.Scene("PA", "dclick Movimento", "drag Start AreaDeProgramacao", "drag Right AreaDeProgramacao", "drag Up AreaDeProgramacao");
        string placedRight = Play.Id(Play.Lines("Right").Single(l => l.Contains("-3.00, 0.00)")));

        Play.Run("drag " + Palette("Start") + " AreaDeProgramacao", "drag " + Palette("Right") + " 0 0");
        Assert.Equal(2, Play.Lines("Start").Length);
        Assert.Equal(2, Play.Lines("Right").Length);

        Play.Run("drag " + placedRight + " 0 0");
        Assert.Equal(new[] { "(-4.00, -3.00, 0.00)", "(-2.00, -3.00, 0.00)" },
            Play.Lines("Start").Concat(Play.Lines("Up")).Select(l => l.Substring(l.IndexOf('('), l.IndexOf(')') - l.IndexOf('(') + 1)).Where(p => p.Contains("-3.00")));
        Assert.Single(Play.Lines("Right"));
    }

    [Fact]
    public void PA_AStopBlockStopsTheLoopingSound()
    {
        Play.Scene("PA", "dclick Movimento", "drag Start AreaDeProgramacao", "dclick Som", "drag PlayBackgroundSound1 AreaDeProgramacao");
        Play.Run("dclick Movimento", "drag Wait1Sec AreaDeProgramacao", "dclick Som", "drag StopAll AreaDeProgramacao");

        Assert.DoesNotContain("stop: Som1", Play.Run("wait 1", "key A", "wait 0.5"));
        Assert.Contains("stop: Som1", Play.Run("wait 0.6"));
    }

    [Fact]
    public void PA_OneTouchHoldsTheProgramUntilThePadIsClicked()
    {
        Play.Scene("PA", "dclick Movimento", "drag Start AreaDeProgramacao", "drag OneTouch AreaDeProgramacao");
        Play.Run("dclick Som", "drag PlaySound1 AreaDeProgramacao");

        Assert.DoesNotContain("sound: Som1", Play.Run("key A", "wait 3"));
        Assert.Contains("sound: Som1", Play.Run("click Toque", "wait 0.1"));
    }
}
