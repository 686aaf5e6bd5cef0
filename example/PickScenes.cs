using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// The scenes where parts or cells are picked by buttons and double clicks: G4 and G7.
/// </summary>
public static partial class Scenes
{
    static void G4()
    {
        Common();
        var manager = Make("G4_GameManager", 0, 6).AddComponent<G4_GameManager>();
        Set(manager, "announcedText", Text("Anuncio", 0, 5));
        var parts = new[] { ("Cabeca", "head", 3, 2f), ("Bracos", "arms", 3, 0f), ("Pernas", "leg", 3, -2f), ("Acessorio", "attatch", 2, -4f) };
        foreach (var (name, field, count, y) in parts)
        {
            var sprites = Enumerable.Range(1, count).Select(i => new Sprite { name = name + i }).ToList();
            var image = Make(name, -1, y).AddComponent<SpriteRenderer>();
            image.sprite = sprites[0];
            Set(manager, field + "Image", image);
            Set(manager, field + "Parts", sprites);
        }
        manager.levels = new List<G4_Levels>
        {
            new G4_Levels { correctHead = 2, correctArms = 0, correctLegs = 1, correctAttatch = 1, announced = "Monte um robô com a cabeça 3, os braços 1, as pernas 2 e o acessório 2" },
            new G4_Levels { correctHead = 1, correctArms = 2, correctLegs = 2, correctAttatch = 0, announced = "Monte um robô com a cabeça 2, os braços 3, as pernas 3 e o acessório 1" },
        };
        Button("ProximaCabeca", Quadrantes.Quadrante17, manager.NextHead);
        Button("AnteriorCabeca", Quadrantes.Quadrante13, manager.PreviousHead);
        Button("ProximoBraco", Quadrantes.Quadrante27, manager.NextArm);
        Button("AnteriorBraco", Quadrantes.Quadrante23, manager.PreviousArm);
        Button("ProximaPerna", Quadrantes.Quadrante37, manager.NextLeg);
        Button("AnteriorPerna", Quadrantes.Quadrante33, manager.PreviousLeg);
        Button("ProximoAcessorio", Quadrantes.Quadrante47, manager.NextAttatch);
        Button("AnteriorAcessorio", Quadrantes.Quadrante43, manager.PreviousAttatch);
        Button("Confirmar", Quadrantes.Quadrante50, manager.ConfirmRobot);
    }

    static void G7()
    {
        Common();
        var manager = Make("G7_GameManager", 0, 6).AddComponent<G7_GameManager>();
        var slots = new G7_SlotGrid[30];
        for (int i = 0; i < 30; i++)
        {
            var quadrante = (Quadrantes)(i / 6 * 10 + i % 6);
            var cell = Make(((CartesianPlan)i).ToString(), quadrante);
            cell.AddComponent<SpriteRenderer>();
            cell.AddComponent<DoubleClick>();
            slots[i] = cell.AddComponent<G7_SlotGrid>();
            slots[i].index = (CartesianPlan)i;
            slots[i].quadrante = quadrante;
        }
        Set(manager, "slots", slots);
        Set(manager, "levels", new List<G7_Level>
        {
            new G7_Level { ships = new[] { Ship("Bote", CartesianPlan.B2), Ship("Lancha", CartesianPlan.D4, CartesianPlan.E4) } },
            new G7_Level { ships = new[] { Ship("Bote", CartesianPlan.F1), Ship("Lancha", CartesianPlan.A5, CartesianPlan.B5) } },
        });
    }

    static G7_Ship Ship(string name, params CartesianPlan[] cells)
        => new G7_Ship { name = name, slots = cells.Select(c => new G7_Slot { slotUsed = c }).ToArray() };
}
