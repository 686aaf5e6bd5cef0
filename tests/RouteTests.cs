/*
 * Plays the route scenes G6 and G8. In G6 a route is built with buttons and keys and RoboIA
 * replays it; in G8 a marker is stepped, jumped and dropped. Key E or T then runs the robot, which
 * prints Ganhou or Perdeu.
 */
using System.Globalization;
using System.Linq;
using Xunit;

public class RouteTests
{
    /// <summary>
    /// Parses the "(x, y, z)" text of show into floats using the invariant culture.
    /// </summary>
    static float[] Position(string name)
        => Play.Position(name).Trim('(', ')').Split(", ").Select(v => float.Parse(v, CultureInfo.InvariantCulture)).ToArray();

    [Fact]
    public void G6_TheSecondRobotReplaysTheRouteAndWinsOnTheFinish()
    {
        Play.Scene("G6", 3);
        float[] robot = Position("Robo"), finish = Position("Chegada");
        // Grid cells are 2 units apart. For example, a robot at (-5, -3) and a finish at (3, 1)
        // give 4 columns and 2 rows.
        int columns = (int)((finish[0] - robot[0]) / 2), rows = (int)((finish[1] - robot[1]) / 2);
        Assert.NotEqual((0, 0), (columns, rows));
        // Horizontal steps come first, then vertical ones.
        var keys = Enumerable.Repeat(columns > 0 ? "D" : "A", System.Math.Abs(columns)).Concat(Enumerable.Repeat(rows > 0 ? "W" : "S", System.Math.Abs(rows)));
        // The double-clicked button makes the first step, which is why the key list skips its
        // first entry.
        string button = columns > 0 ? "Direita" : columns < 0 ? "Esquerda" : rows > 0 ? "Cima" : "Baixo";
        Play.Run("dclick " + button, "dclick " + button, "wait 0.6");
        foreach (var key in keys.Skip(1))
        {
            Play.Run("key " + key, "wait 0.6");
        }
        Assert.Equal(Play.Position("Chegada"), Play.Position("Robo"));
        // Each step leaves one Rastro clone behind.
        Assert.Equal(System.Math.Abs(columns) + System.Math.Abs(rows), Play.Lines("Rastro(Clone)").Length);

        // The replay gets 0.5 seconds per step plus 0.2 seconds, for example 3.2 seconds for 6
        // steps.
        Assert.Contains("Ganhou", Play.Run("key E", "wait " + (0.5f * keys.Count() + 0.2f).ToString(CultureInfo.InvariantCulture)));
        Assert.Equal(Play.Position("Chegada"), Play.Position("RoboIA"));
    }

    [Fact]
    public void G8_TheMarkerStepsJumpsAndFallsAndTheRobotWinsOnlyOnTheFinish()
    {
        // Two D steps put the marker at (-5, -2).
        Play.Scene("G8", "key D", "wait 1.1", "key D", "wait 1.1");
        Assert.Equal("(-5.00, -2.00, 0.00)", Play.Position("Marcador"));

        // E then D moves the marker 4 units, from -5 to -1.
        Play.Run("key E", "wait 1.1", "key D", "wait 1.1");
        Assert.Equal("(-1.00, -2.00, 0.00)", Play.Position("Marcador"));
        Play.Run("key D", "wait 1.1", "key D", "wait 1.1", "key D", "wait 1.1");
        Assert.Contains("Ganhou", Play.Run("key T", "wait 4"));
        Assert.Equal(Play.Position("Chegada"), Play.Position("Robo"));

        Play.Run("key D", "wait 1.1");
        // One more D from the finish drops the marker to (7, -4), where the run prints Perdeu.
        Assert.Equal("(7.00, -4.00, 0.00)", Play.Position("Marcador"));
        Assert.Contains("Perdeu", Play.Run("key T", "wait 5"));
    }
}
