/*
 * Plays the memory scene G10 with seed 2 and the puzzle scene G11. The colour sequence is followed
 * through the "sound: NAME" lines the scene prints, and piece positions through show.
 */
using System.Linq;
using Xunit;

public class MemoryTests
{
    /// <summary>
    /// The three colour names double as object names and sound names.
    /// </summary>
    static readonly string[] Shown = { "Vermelho", "Azul", "Verde" };

    /// <summary>
    /// Keeps only the colour sounds, in the order they were heard.
    /// </summary>
    static string[] Colours(string output) => Play.Sounds(output).Where(Shown.Contains).ToArray();

    [Fact]
    public void G10_TheRightColourGrowsTheSequenceWhichIsHeardAgainAfterItsName()
    {
        // With seed 2, the opening sequence is exactly one colour, which Single asserts.
        string first = Colours(Play.Scene("G10", 2, "wait 1")).Single();
        string[] heard = Play.Sounds(Play.Run("dclick " + first, "wait 3"));

        // A double click gives two click sounds, then Quadrante numbered 21 plus the colour's
        // index, then the colour's name. For example, Azul (index 1) gives Quadrante22.
        Assert.Equal(new[] { "SFX_Click", "SFX_Click", "Quadrante" + (21 + System.Array.IndexOf(Shown, first)), first }, heard.Take(4));
        // After that, the grown sequence of two colours is replayed, beginning with the colour
        // just found.
        Assert.Equal(2, heard.Skip(4).Count());
        Assert.Equal(first, heard[4]);
    }

    [Fact]
    public void G10_AWrongColourStartsOverWithOneNewColourHeardAfterAClickedColoursQuadrantAndName()
    {
        string first = Colours(Play.Scene("G10", 2, "wait 1")).Single();
        string wrong = Shown.First(c => c != first);
        Play.Run("dclick " + wrong);
        // A wrong answer leaves all three colour objects listed by show.
        Assert.Equal(3, Play.Run("show").Split('\n').Count(l => Shown.Any(c => l.Contains(" " + c + " "))));

        string[] heard = Play.Sounds(Play.Run("click Vermelho", "wait 3"));
        // A single click on Vermelho plays one click sound, Quadrante21 and its name. Exactly one
        // colour then follows as the restarted sequence.
        Assert.Equal(new[] { "SFX_Click", "Quadrante21", "Vermelho" }, heard.Take(3));
        Assert.Single(heard.Skip(3), c => Shown.Contains(c));
    }

    [Fact]
    public void G11_PiecesSnapOnTheirSlotsAndAFinishedPuzzleShowsTheNext()
    {
        // Peca1A dropped on another piece's slot, and Peca1B dropped on empty space, both end on
        // the bottom-row spots asserted below instead of a slot.
        Play.Scene("G11", "drag Peca1A Encaixe1B", "drag Peca1B 0 0");
        Assert.Equal("(3.00, -4.00, 0.00)", Play.Position("Peca1A"));
        Assert.Equal("(-1.00, -4.00, 0.00)", Play.Position("Peca1B"));

        Assert.Contains("Ainda falta peças", Play.Run("drag Peca1A Encaixe1A"));
        // Dragging a piece that already sits on its slot away to 0 0 leaves it on the slot.
        Play.Run("drag Peca1A 0 0");
        Assert.Equal(Play.Position("Encaixe1A"), Play.Position("Peca1A"));

        // Finishing the first puzzle removes its pieces and shows the second puzzle's pieces.
        Assert.Contains("Quebra-cabeça terminou", Play.Run("drag Peca1B Encaixe1B"));
        string shown = Play.Run("show");
        Assert.DoesNotContain("Peca1A", shown);
        Assert.Contains("Peca2C", shown);

        Assert.Contains("Ainda falta peças", Play.Run("drag Peca2C Encaixe2C"));
        Assert.Equal(Play.Position("Encaixe2C"), Play.Position("Peca2C"));
    }
}
