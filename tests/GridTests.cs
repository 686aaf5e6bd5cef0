/*
 * Plays the grid scenes G3 and G5 with seed 1 and reads their state back through show lines. Each
 * object is clicked or dragged by the #id at the start of its line, so a particular clone is
 * targeted even where several share a name.
 */
using System.Linq;
using Xunit;

public class GridTests
{
    [Fact]
    public void G3_FindingAllTheRightItemsBuildsTheNextGridUntilTheLevelsEnd()
    {
        // With seed 1, this grid holds two Parafuso clones among nine items.
        Play.Scene("G3", 1, "wait 1");
        var right = Play.Lines("Parafuso(Clone)").Select(Play.Id).ToArray();
        string wrong = Play.Id(Play.Lines("Porca(Clone)").First());
        Assert.Equal(2, right.Length);
        Assert.Equal(9, Play.Lines("Parafuso(Clone)").Length + Play.Lines("Porca(Clone)").Length + Play.Lines("Mola(Clone)").Length);

        // One wrong double click and one right double click each remove a clone, leaving 7 of the
        // 9.
        Play.Run("dclick " + wrong, "dclick " + right[0]);
        Assert.Equal(7, Play.Run("show").Split('\n').Count(l => l.Contains("(Clone)")));

        Play.Run("dclick " + right[1], "wait 1");
        // The next grid has six clones at x 1, 3, 5 and y 0, 2, a spacing of 2. The positions are
        // compared as strings after sorting.
        Assert.Equal(new[] { "(1.00, 0.00, 0.00)", "(1.00, 2.00, 0.00)", "(3.00, 0.00, 0.00)", "(3.00, 2.00, 0.00)", "(5.00, 0.00, 0.00)", "(5.00, 2.00, 0.00)" },
            Play.Run("show").Split('\n').Where(l => l.Contains("(Clone)")).Select(l => Play.Place(l.Replace("(Clone)", ""))).OrderBy(p => p));
        // This level has a single Porca to find, and it is the last level, so every clone goes.
        Assert.Contains("Acabou as fases", Play.Run("dclick " + Play.Id(Play.Lines("Porca(Clone)").Single()), "wait 1"));
        Assert.DoesNotContain("(Clone)", Play.Run("show"));
    }

    /// <summary>
    /// Pairs each plug with the socket whose show line ends in the same "color=..." text. Single
    /// throws if no socket, or more than one, carries that colour.
    /// </summary>
    static (string plug, string socket)[] Cables()
    {
        var sockets = Play.Lines("Tomada");
        return Play.Lines("Plugue")
            .Select(p => (Play.Id(p), Play.Id(sockets.Single(s => s.EndsWith(p.Substring(p.IndexOf("color="))))))).ToArray();
    }

    [Fact]
    public void G5_PlugsOnTheirOwnSocketsPassTheLevelAndTheLineFollowsThem()
    {
        Play.Scene("G5", 1, "wait 1");
        var cables = Cables();
        Assert.Equal(2, cables.Length);
        foreach (var (plug, socket) in cables)
        {
            Play.Run("drag " + plug + " " + socket, "wait 0.1");
            string position = Play.Position(socket);
            Assert.Equal(position, Play.Position(plug));
            // The Fio line must hold the socket's x and y with z cut off at the last comma. For
            // example, (1.00, 2.00, 0.00) becomes "(1.00, 2.00) color".
            Assert.Contains(position.Substring(0, position.LastIndexOf(',')) + ") color", string.Join("\n", Play.Lines("Fio")));
        }
        Play.Run("dclick Confirmar", "wait 1");
        // Passing the level builds the next one with three cables.
        Assert.Equal(3, Play.Lines("Cabo(Clone)").Length);
    }

    [Fact]
    public void G5_APlugOnAnotherSocketIsWrongAndOneDroppedOnNothingGoesBack()
    {
        Play.Scene("G5", 1, "wait 1");
        var cables = Cables();
        string home = Play.Position(cables[1].plug);

        // The second drag drops a plug on the empty point 0 7, and that plug returns to where it
        // started.
        Play.Run("drag " + cables[0].plug + " " + cables[1].socket, "drag " + cables[1].plug + " 0 7");
        Assert.Equal(Play.Position(cables[1].socket), Play.Position(cables[0].plug));
        Assert.Equal(home, Play.Position(cables[1].plug));

        // A plug on another colour's socket makes Confirmar fail, and the level keeps its two
        // cables.
        Assert.Contains("Tá errado", Play.Run("dclick Confirmar"));
        Assert.Equal(2, Play.Lines("Cabo(Clone)").Length);
    }
}
