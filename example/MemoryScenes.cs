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
            var color = Make(order[i].ToString(), -7 + 2 * i, 0);
            color.AddComponent<DoubleClick>();
            color.AddComponent<AudioSource>();
            var cor = color.AddComponent<G10_Cor>();
            cor.cor = order[i];
            cor.quadrante = Quadrantes.Quadrante21 + i;
            color.SetActive(false);
            colors.Add(cor);
        }
        Set(gameManager, "colors", colors);
        Set(gameManager, "colorsAudio", order.Select(c => Sound("Cores/" + c)).ToList());
        Button("Repetir", Quadrantes.Quadrante41, 0, -4, gameManager.PlaySequence);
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
                var slot = Make("Encaixe" + name, -4 + 4 * i, 2, level.transform);
                slot.AddComponent<BoxCollider2D>();
                slot.AddComponent<DoubleClick>();
                var slotPiece = slot.AddComponent<G11_SlotPiece>();
                slotPiece.quadrante = Quadrantes.Quadrante13 + 4 * i;
                var piece = Draggable("Peca" + name, 4 - 4 * i, -3, level.transform);
                piece.AddComponent<DoubleClick>();
                var g11Piece = piece.AddComponent<G11_Piece>();
                g11Piece.quadrante = Quadrantes.Quadrante43 - 4 * i;
                Set(g11Piece, "correctSlot", slotPiece);
            }
            level.SetActive(false);
            puzzles.Add(level);
        }
        Set(Make("G11_GameManager", 0, 6).AddComponent<G11_GameManager>(), "puzzles", puzzles);
    }
}
