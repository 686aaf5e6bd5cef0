/*
 * Checks that two clicks on a DoubleClick 0.56 seconds apart each count as a single click and
 * raise no double click.
 */
using UnityEngine;
using Xunit;

public class DoubleClickTests
{
    [Fact]
    public void AClickAfterTheHalfSecondWindowIsASecondSingleClick()
    {
        int single = 0, doubled = 0;
        Engine.Reset();
        Engine.Load(() =>
        {
            var doubleClick = new GameObject("Botao").AddComponent<DoubleClick>();
            doubleClick.onSimpleClick.AddListener(() => single++);
            doubleClick.onDoubleClick.AddListener(() => doubled++);
        });

        Host.Run("click Botao");
        // A wait of 0.56 seconds lies just past the half-second window that the test's name gives,
        // so the second click starts a new single click.
        Host.Run("wait 0.56");
        Host.Run("click Botao");
        Assert.Equal((2, 0), (single, doubled));
    }
}
