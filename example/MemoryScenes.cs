using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes where the child repeats or rebuilds what it was given: G10 and G11.
/// </summary>
public static partial class Scenes
{
    static void G10()
    {
        Common();
        var manager = Make("G10_GameManager", 0, 6);
        manager.AddComponent<AudioSource>();
        var gameManager = manager.AddComponent<G10_GameManager>();
        Set(gameManager, "difficulty", new[] { 3 });
        var order = new[] { Colors.Vermelho, Colors.Azul, Colors.Verde, Colors.Amarelo, Colors.Laranja, Colors.Marrom, Colors.Roxo, Colors.Preto };
        var colors = new List<G10_Cor>();
        for (int i = 0; i < order.Length; i++)
        {
            var color = Make(order[i].ToString(), Quadrantes.Quadrante21 + i);
            color.AddComponent<DoubleClick>();
            var cor = color.AddComponent<G10_Cor>();
            cor.cor = order[i];
            cor.quadrante = Quadrantes.Quadrante21 + i;
            Set(cor, "objectSound", Sound("Cores/" + order[i]));
            color.SetActive(false);
            colors.Add(cor);
        }
        Set(gameManager, "colors", colors);
        Set(gameManager, "colorsAudio", order.Select(c => Sound("Cores/" + c)).ToList());
        Button("Repetir", Quadrantes.Quadrante41, gameManager.PlaySequence);
    }

    static void G11()
    {
        Common();
        var puzzles = new List<GameObject>();
        foreach (var (puzzle, pieces) in new[] { (1, 2), (2, 3) })
        {
            var level = Make("QuebraCabeca" + puzzle, 0, 0);
            level.AddComponent<G11_LevelManager>();
            for (int i = 0; i < pieces; i++)
            {
                string name = puzzle.ToString() + (char)('A' + i);
                var slot = Make("Encaixe" + name, Quadrantes.Quadrante13 + 2 * i, level.transform);
                slot.AddComponent<BoxCollider2D>();
                slot.AddComponent<DoubleClick>();
                var slotPiece = slot.AddComponent<G11_SlotPiece>();
                slotPiece.quadrante = Quadrantes.Quadrante13 + 2 * i;
                var piece = Draggable("Peca" + name, At(Quadrantes.Quadrante47 - 2 * i), level.transform);
                var g11Piece = piece.AddComponent<G11_Piece>();
                g11Piece.quadrante = Quadrantes.Quadrante47 - 2 * i;
                Set(g11Piece, "correctSlot", slotPiece);
            }
            level.SetActive(false);
            puzzles.Add(level);
        }
        Set(Make("G11_GameManager", 0, 6).AddComponent<G11_GameManager>(), "puzzles", puzzles);
    }
}
