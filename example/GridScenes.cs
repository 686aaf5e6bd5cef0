using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes laid on the quadrant grid where items are found or plugged: G3 and G5.
/// </summary>
public static partial class Scenes
{
    static void G3()
    {
        Common();
        var grid = Make("G3", 0, 6);
        var gridCreator = grid.AddComponent<G3_GridCreator>();
        grid.AddComponent<G3_GameManager>();
        Set(gridCreator, "qg", Grid());
        var items = new List<GameObject>();
        foreach (var name in new[] { "Parafuso", "Porca", "Mola" })
        {
            var item = Make(name, 0, 0);
            item.AddComponent<SpriteRenderer>().sprite = new Sprite { name = name };
            item.AddComponent<BoxCollider2D>();
            item.AddComponent<DoubleClick>();
            item.AddComponent<G3_Item>();
            item.SetActive(false);
            items.Add(Prefab(item));
        }
        Set(gridCreator, "possibleItems", items);
        Set(gridCreator, "levels", new List<G3_Levels>
        {
            new G3_Levels { widht = 3, heigh = 3, qtdCorrectItems = 2, indexCorrectItem = 0 },
            new G3_Levels { widht = 3, heigh = 2, qtdCorrectItems = 1, indexCorrectItem = 1 },
        });
    }

    static void G5()
    {
        Common();
        Grid();
        var manager = Make("G5_GameManager", 0, 6).AddComponent<G5_GameManager>();
        Set(manager, "qtdCables", new List<int> { 2, 3 });
        Set(manager, "colors", new List<Color> { new Color(1, 0, 0), new Color(0, 0, 1), new Color(1, 1, 0) });

        var cable = Make("Cabo", 0, 0);
        var cableBase = Make("Base", 0, 0, cable.transform);
        cableBase.AddComponent<SpriteRenderer>();
        var plug = Draggable("Plugue", Vector3.zero, cable.transform);
        plug.AddComponent<DoubleClick>();
        var placeCable = plug.AddComponent<G5_PlaceCable>();
        var socket = Make("Tomada", 0, 0, cable.transform);
        socket.AddComponent<SpriteRenderer>();
        socket.AddComponent<BoxCollider2D>();
        Set(placeCable, "correctSlot", socket);
        var line = Make("Fio", 0, 0, cable.transform);
        line.AddComponent<LineRenderer>();
        var lineCable = line.AddComponent<G5_LineCable>();
        Set(lineCable, "startPoint", cableBase.transform);
        Set(lineCable, "endPoint", plug.transform);
        Set(manager, "cablePrefab", Prefab(cable));

        Button("Confirmar", Quadrantes.Quadrante39, manager.ConfirmCables);
    }
}
