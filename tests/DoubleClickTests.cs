using UnityEngine;
using Xunit;

public class DoubleClickTests
{
    [Fact]
    public void ASecondClickWithinHalfASecondIsADoubleClickAndOneAfterItIsASecondSingleClick()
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
        Assert.Equal((1, 0), (single, doubled));
        Host.Run("click Botao");
        Assert.Equal((1, 1), (single, doubled));

        Host.Run("wait 1");
        Host.Run("click Botao");
        Host.Run("wait 0.56");
        Host.Run("click Botao");
        Assert.Equal((3, 1), (single, doubled));
    }
}
