/*
 * Tests behaviour that several scenes use: dropping onto target points in DD, movement in Test,
 * power ports in G15, the spoken quadrant readout, quadrant placement in every scene, and the
 * click sound.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class SharedSceneTests
{
    [Fact]
    public void DD_DroppedOnItsTargetItSnapsElsewhereItGoesBackAndWithNoTargetTheNearestPointTakesIt()
    {
        // Dropped on the wrong point, Objeto1 goes back to (-4, 0) without the success sound.
        string output = Play.Scene("DD", "drag Objeto1 PontoB");
        Assert.Contains("(-4.00, 0.00, 0.00)", Play.Show("Objeto1"));
        Assert.DoesNotContain("VoceAcertou", output);

        output = Play.Scene("DD", "drag Objeto1 PontoA");
        Assert.Contains("(4.00, 0.00, 0.00)", Play.Show("Objeto1"));
        Assert.Contains("sound: VoceAcertou", output);

        // Dropped at (4, -1.8) with no target, Objeto2 is taken by the nearest point, at (4, -3).
        Play.Run("drag Objeto2 4 -1.8");
        Assert.Contains("(4.00, -3.00, 0.00)", Play.Show("Objeto2"));
    }

    [Fact]
    public void Test_TheObjectReachesTheCylinderThenHeadsForTheMirrorPoint()
    {
        // At 1.12 seconds the object is at (0.8, 0, 0.8). Half a second later it has come back
        // toward the origin, at (0.45, 0, 0.45).
        Play.Scene("Test", "wait 1.12");
        Assert.Contains("(0.80, 0.00, 0.80)", Play.Show("Objeto"));
        Play.Run("wait 0.5");
        Assert.Contains("(0.45, 0.00, 0.45)", Play.Show("Objeto"));
    }

    [Fact]
    public void G15_PluggedPortsListTheirPowerAndWrongPortsSendTheEndBack()
    {
        Play.Scene("G15", "drag Entrada1 Porta3");
        Assert.Contains("(-3.00, -4.00, 0.00)", Play.Show("Entrada1"));
        // With Porta0 taken by Entrada1, Entrada2 dropped there is sent back to (3, -4).
        Play.Run("drag Entrada1 Porta0", "drag Entrada2 Porta0");
        Assert.Contains("(3.00, -4.00, 0.00)", Play.Show("Entrada2"));

        Play.Run("drag Entrada2 Porta2");
        // Each Mais press adds 10, so three presses give 30 and one gives 10. Only plugged ports
        // are listed.
        foreach (var button in new[] { "Mais0", "Mais0", "Mais0", "Mais2" })
        {
            Play.Run("dclick " + button);
        }
        Assert.Contains("text=\"\\n Porta 0: 30\\n Porta 2: 10\"", Play.Show("Texto"));
    }

    [Fact]
    public void QuadrantReadout_NameThenObjectSoundThenTheEndUnlessAnotherItemCutsIn()
    {
        Play.Scene("G15");
        // Sets the private objectSound field declared on QuadranteItems so that the button has an
        // object sound to play.
        var button = Engine.ActiveObjects().First(o => o.name == "Mais0").GetComponent<Quadrantes_Button>();
        typeof(QuadranteItems).GetField("objectSound", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(button, Resources.Load("Sounds/VoceAcertou"));
        int ended = 0;
        button.whenEndAudio.AddListener(() => ended++);

        // A single click plays the click sound, the button's quadrant and then its object sound,
        // and raises whenEndAudio once.
        Assert.Equal(new[] { "SFX_Click", "Quadrante11", "VoceAcertou" }, Play.Sounds(Play.Run("click Mais0", "wait 1.5")));
        Assert.Equal(1, ended);

        // Clicking Mais1 during Mais0's readout cuts it off. Mais0's object sound never plays, and
        // only one more end is raised.
        Assert.Equal(new[] { "SFX_Click", "SFX_Click", "Quadrante11", "Quadrante12" }, Play.Sounds(Play.Run("click Mais0", "click Mais1", "wait 1.5")));
        Assert.Equal(2, ended);
    }

    [Fact]
    public void EveryScene_WhatSpeaksAQuadrantStandsAloneOnItsPlace()
    {
        // Each scene in Scenes.All is loaded and given a second to build itself.
        foreach (var scene in Scenes.All.Keys)
        {
            Play.Scene(scene, "wait 1");
            // The track carries G2's item away from where it was built.
            var speaking = Object.FindObjectsOfType<QuadranteItems>().Where(i => !(i is G2_Item)).ToList();
            foreach (var item in speaking)
            {
                // Scenes.At gives the place of a quadrant. The == used here is Vector3's distance
                // test, which is within 1e-5.
                Assert.True(Scenes.At(item.quadrante) == item.transform.position, scene + " " + item.name + " " + item.quadrante);
            }
            // No two speaking items share a quadrant.
            Assert.Equal(speaking.Count, speaking.Select(i => i.quadrante).Distinct().Count());
        }
    }

    [Fact]
    public void ClickSound_EveryLeftClickPlaysIt()
    {
        // A click on nothing still plays the click sound, once.
        Assert.Equal(new[] { "SFX_Click" }, Play.Sounds(Play.Scene("DD", "click")));
    }
}
