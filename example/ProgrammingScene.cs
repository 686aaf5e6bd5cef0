using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Programming with blocks: PA.
/// </summary>
public static partial class Scenes
{
    static void PA()
    {
        Common();
        BlockCategory("Movimento", Quadrantes.Quadrante01, BlockType.Start, BlockType.Up, BlockType.Down, BlockType.Right, BlockType.Left, BlockType.JumpRight, BlockType.JumpLeft);
        BlockCategory("Controle", Quadrantes.Quadrante11, BlockType.Wait1Sec, BlockType.Wait3Sec, BlockType.Wait5Sec, BlockType.Wait10Sec,
            BlockType.Loop3, BlockType.Loop5, BlockType.Loop10, BlockType.OneTouch, BlockType.DoubleTouch);
        BlockCategory("Som", Quadrantes.Quadrante21, BlockType.PlaySound1, BlockType.PlaySound2, BlockType.PlaySound3,
            BlockType.PlayBackgroundSound1, BlockType.PlayBackgroundSound2, BlockType.PlayBackgroundSound3);
        BlockCategory("Parar", Quadrantes.Quadrante31, BlockType.StopSound1, BlockType.StopSound2, BlockType.StopSound3, BlockType.StopAll);

        var area = Make("AreaDeProgramacao", -3, -4);
        area.AddComponent<BoxCollider2D>().size = new Vector2(14, 2);
        var programmingArea = area.AddComponent<PA_ProgrammingArea>();
        var slots = new List<QuadranteSlot>();
        for (int i = 0; i < 7; i++)
        {
            var slot = Make("Espaco" + (i + 1), Quadrantes.Quadrante41 + i, area.transform).AddComponent<QuadranteSlot>();
            slot.quadrante = Quadrantes.Quadrante41 + i;
            slots.Add(slot);
        }
        Set(programmingArea, "slots", slots);

        var execute = Make("PA_ExecuteProgram", 0, 6).AddComponent<PA_ExecuteProgram>();
        Set(execute, "timePerAction", 1f);
        Set(execute, "moveX", 2f);
        Set(execute, "moveY", 2f);
        Set(execute, "map", Make("Mapa", 0, 0).transform);
        Set(execute, "sound1", Sound("PA/Som1"));
        Set(execute, "sound2", Sound("PA/Som2"));
        Set(execute, "sound3", Sound("PA/Som3"));

        var touch = Make("Toque", 8, 0).AddComponent<DoubleClick>();
        touch.onSimpleClick.AddPersistentListener(execute.SimpleTouch);
        touch.onDoubleClick.AddPersistentListener(execute.DoubleTouch);

        var trash = Make("Lixeira", Quadrantes.Quadrante50);
        trash.AddComponent<DoubleClick>();
        trash.AddComponent<PA_Trash>().quadrante = Quadrantes.Quadrante50;
        Make("Variavel", Quadrantes.Quadrante49).AddComponent<PA_Variable>().quadrante = Quadrantes.Quadrante49;
    }

    /// <summary>
    /// A category and its blocks, hidden, in the top row; one category's blocks show at a time.
    /// </summary>
    static void BlockCategory(string name, Quadrantes quadrante, params BlockType[] types)
    {
        var category = Make(name, quadrante);
        category.AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0.5f);
        category.AddComponent<BoxCollider2D>();
        category.AddComponent<DoubleClick>();
        var paCategory = category.AddComponent<PA_Category>();
        paCategory.quadrante = quadrante;
        var blocks = new List<GameObject>();
        for (int i = 0; i < types.Length; i++)
        {
            var block = Draggable(types[i].ToString(), At(Quadrantes.Quadrante02 + i), category.transform);
            block.AddComponent<DoubleClick>();
            var paBlock = block.AddComponent<PA_Blocks>();
            paBlock.type = types[i];
            paBlock.quadrante = Quadrantes.Quadrante02 + i;
            block.SetActive(false);
            blocks.Add(block);
        }
        Set(paCategory, "blocks", blocks);
    }
}
