/*
 * Plays the robot-assembly scene G4 and the grid scene G7 by double-clicking named buttons and
 * cells. Announcements, sprites and cell colours are read through show.
 */
using Xunit;

public class PickTests
{
    /// <summary>
    /// The colours are written as Color.ToString prints them, with three decimals and alpha.
    /// </summary>
    const string Green = "RGBA(0.000, 1.000, 0.000, 1.000)", Red = "RGBA(1.000, 0.000, 0.000, 1.000)", White = "RGBA(1.000, 1.000, 1.000, 1.000)";

    [Fact]
    public void G4_TheAskedForRobotPassesTheLevelAndTheButtonsWrapAtBothEnds()
    {
        Play.Scene("G4");
        Assert.Contains("cabeça 3, os braços 1, as pernas 2 e o acessório 2", Play.Show("Anuncio"));

        // Previous on the head gives Cabeca3, the head asked for. Confirming with the legs still
        // wrong keeps the same level.
        Play.Run("dclick AnteriorCabeca", "dclick ProximoAcessorio");
        Assert.Contains("sprite=Cabeca3", Play.Show("Cabeca"));
        Play.Run("dclick Confirmar");
        Assert.Contains("cabeça 3", Play.Show("Anuncio"));

        // Next on the legs completes the first robot, and the second level's request is announced.
        Play.Run("dclick ProximaPerna", "dclick Confirmar");
        Assert.Contains("cabeça 2, os braços 3, as pernas 3 e o acessório 1", Play.Show("Anuncio"));

        Play.Run("dclick ProximoAcessorio");
        Assert.Contains("sprite=Acessorio1", Play.Show("Acessorio"));
        // Previous, Previous and Next bring the head to 2, the arms to 3 and the legs to 3,
        // matching the last level, so Confirmar ends the levels.
        Play.Run("dclick AnteriorCabeca", "dclick AnteriorBraco", "dclick ProximaPerna");
        Assert.Contains("Acabu as fases", Play.Run("dclick Confirmar"));
    }

    [Fact]
    public void G7_HitsTurnGreenMissesRedAndAllShipsFoundStartTheNextLevel()
    {
        // B2 is a hit and A1 a miss on the first board.
        Play.Scene("G7", "dclick E4", "wait 3", "dclick B2", "dclick A1");
        Assert.Contains(Green, Play.Show("B2"));
        Assert.Contains(Red, Play.Show("A1"));
        // Clicking a checked cell again only prints a notice.
        Assert.Contains("Campo já checado", Play.Run("dclick A1"));

        // Finding the last ship turns the board white for the next level.
        Play.Run("dclick D4", "dclick E4", "wait 2");
        Assert.Contains(White, Play.Show("E4"));
        Assert.Contains(White, Play.Show("A1"));

        // On the next board, F1 is a hit and B2 a miss.
        Play.Run("wait 3", "dclick F1", "dclick B2");
        Assert.Contains(Green, Play.Show("F1"));
        Assert.Contains(Red, Play.Show("B2"));
    }
}
