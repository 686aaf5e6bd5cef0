/*
 * Tests drive the G2 and G9 scenes through Play commands and check how cloned items are sorted
 * into slots by drag or by key. G2 tests use G2Items to pick the right and wrong slot and key for
 * whichever item is present. They then assert position, score, sound order and the next level's
 * slots. G9 tests check the countdown timer, the return of a wrongly placed item and that no clone
 * is left when time runs out.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

public class SortingTests
{
    /// <summary>
    /// Each item's wrong slot and key are the next item's correct ones, so a wrong choice always
    /// names a slot and key that exist.
    /// </summary>
    static readonly Dictionary<string, (string slot, string key, string wrongSlot, string wrongKey)> G2Items = new Dictionary<string, (string, string, string, string)>
    {
        ["Robo(Clone)"] = ("SlotRobo", "Q", "SlotPeca", "W"),
        ["Engrenagem(Clone)"] = ("SlotPeca", "W", "SlotEletronico", "E"),
        ["Chip(Clone)"] = ("SlotEletronico", "E", "SlotRobo", "Q"),
    };

    [Fact]
    public void G2_AnItemRidesTheTrackAndCountsOnItsSlotOrByVoiceElseGoesBack()
    {
        Play.Scene("G2");
        Assert.Contains("isRunning=True", Play.Show("Esteira"));
        Play.Run("wait 5");
        Assert.Contains("isRunning=False", Play.Show("Esteira"));
        string item = Play.Present(G2Items.Keys.ToArray());
        Assert.Contains("(0.00, 0.00, 0.00)", Play.Show(item));

        Play.Run("drag " + item + " " + G2Items[item].wrongSlot);
        // A wrong drop leaves the item at y -2.50, not back at its origin.
        Assert.Contains("(0.00, -2.50, 0.00)", Play.Show(item));
        Play.Run("drag " + item + " " + G2Items[item].slot);
        Assert.Contains("Score: 1", Play.Show("Score"));

        Play.Run("wait 5");
        item = Play.Present(G2Items.Keys.ToArray());
        // Example: for Engrenagem(Clone) the wrong key E expects "TentandoPosicionarEletronic"
        // between the click and "VoceErrou".
        Assert.Equal(new[] { "SFX_Click", "TentandoPosicionar" + Category(G2Items[item].wrongKey), "VoceErrou" },
            Play.Sounds(Play.Run("key " + G2Items[item].wrongKey, "wait 2")));
        Assert.Contains("(0.00, -2.50, 0.00)", Play.Show(item));
        Assert.Contains("Score: 1", Play.Show("Score"));
    }

    /// <summary>
    /// Only Q and W are matched, so E and any other key give "Eletronic".
    /// </summary>
    static string Category(string key) => key == "Q" ? "Robot" : key == "W" ? "MechanicalPiece" : "Eletronic";

    [Fact]
    public void G2_AfterTheLevelsItemsTheEndClipPlaysAndTheNextLevelsSlotsShow()
    {
        Play.Scene("G2", "wait 5");
        string item = Play.Present(G2Items.Keys.ToArray());
        Play.Run("drag " + item + " " + G2Items[item].slot, "wait 5");
        item = Play.Present(G2Items.Keys.ToArray());
        string output = Play.Run("key " + G2Items[item].key, "wait 3");

        Assert.Equal(new[] { "SFX_Click", "TentandoPosicionar" + Category(G2Items[item].key), "VoceAcertou", "FimDeFase" }, Play.Sounds(output));
        string shown = Play.Run("show");
        Assert.DoesNotContain("SlotRobo", shown);
        Assert.Contains("SlotSensor", shown);
        Assert.Contains("text=\"Fase 2\"", shown);
    }

    [Fact]
    public void G9_ATimedItemGoesOnItsCategorysSlotAndBackFromAnother()
    {
        Play.Scene("G9", "wait 0.1");
        Assert.Contains("text=\"1:15\"", Play.Show("Timer"));
        string item = Play.Present("Cabo(Clone)", "Motor(Clone)", "Sensor(Clone)");
        Assert.Contains("(-1.00, -4.00, 0.00)", Play.Show(item));
        // Motor(Clone) gives CaixaMotor, and then the wrong slot is CaixaSensor.
        string slot = "Caixa" + item.Replace("(Clone)", "");
        string wrongSlot = slot == "CaixaMotor" ? "CaixaSensor" : "CaixaMotor";

        Assert.Contains("Errou", Play.Run("drag " + item + " " + wrongSlot));
        Assert.Contains("(-1.00, -4.00, 0.00)", Play.Show(item));

        Play.Run("drag " + item + " " + slot, "wait 0.9");
        // 0.1 plus 0.9 seconds is about one second, so 1:15 becomes 1:14.
        Assert.Contains("text=\"1:14\"", Play.Show("Timer"));
        Assert.NotEqual(item, Play.Present("Cabo(Clone)", "Motor(Clone)", "Sensor(Clone)"));
    }

    [Fact]
    public void G9_WhenTheTimeIsOutNoItemIsLeft()
    {
        // 76 seconds is past the 75 seconds that 1:15 shows.
        Play.Scene("G9", "wait 76");
        Assert.Contains("text=\"0:0\"", Play.Show("Timer"));
        Assert.DoesNotContain("(Clone)", Play.Run("show"));
    }
}
