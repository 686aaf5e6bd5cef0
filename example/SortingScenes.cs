using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The scenes where items are sorted into the slot of their category: G2 and G9.
/// </summary>
public static partial class Scenes
{
    static void G2()
    {
        Common();
        var track = Make("Esteira", 0, -1).AddComponent<Animator>();
        var spawner = Make("Spawner", -12.9f, 0);
        spawner.AddComponent<AudioSource>();
        var spawnItems = spawner.AddComponent<G2_SpawnItems>();
        Set(spawnItems, "scoreText", Text("Score", 0, 4));
        Set(spawnItems, "trackAnimator", track);
        Set(spawnItems, "endLevelClip", Sound("Game2/FimDeFase"));
        Set(spawnItems, "levelsLettering", new[] { Prefab(Text("Fase1", 0, 5, "Fase 1").gameObject), Prefab(Text("Fase2", 0, 5, "Fase 2").gameObject) });
        spawnItems.levels = new List<G2_Levels>
        {
            new G2_Levels
            {
                slots = new[] { G2Slot("SlotRobo", Category.Robot, Quadrantes.Quadrante13), G2Slot("SlotPeca", Category.MechanicalPiece, Quadrantes.Quadrante15), G2Slot("SlotEletronico", Category.Eletronic, Quadrantes.Quadrante17) },
                objectsPrefabs = new[] { G2Item("Robo", Category.Robot), G2Item("Engrenagem", Category.MechanicalPiece), G2Item("Chip", Category.Eletronic) },
                totalObjects = 2,
            },
            new G2_Levels
            {
                slots = new[] { G2Slot("SlotSensor", Category.Sensor, Quadrantes.Quadrante14), G2Slot("SlotAtuador", Category.Actuator, Quadrantes.Quadrante16) },
                objectsPrefabs = new[] { G2Item("Sensor", Category.Sensor), G2Item("Atuador", Category.Actuator) },
                totalObjects = 2,
            },
        };
    }

    static GameObject G2Slot(string name, Category category, Quadrantes quadrante)
    {
        var slot = Make(name, quadrante);
        slot.AddComponent<BoxCollider2D>();
        slot.AddComponent<DoubleClick>();
        var g2Slot = slot.AddComponent<G2_Slot>();
        g2Slot.category = category;
        g2Slot.quadrante = quadrante;
        slot.SetActive(false);
        return slot;
    }

    static GameObject G2Item(string name, Category category)
    {
        var item = Draggable(name, Vector3.zero);
        item.AddComponent<DoubleClick>();
        item.AddComponent<AudioSource>();
        var g2Item = item.AddComponent<G2_Item>();
        g2Item.category = category;
        g2Item.quadrante = Quadrantes.Quadrante25;
        return Prefab(item);
    }

    static void G9()
    {
        Common();
        var manager = Make("G9_GameManager", 0, 4).AddComponent<G9_GameManager>();
        var spawn = Make("Spawn", Quadrantes.Quadrante45);
        Set(manager, "spawnPosition", spawn.transform);
        Set(manager, "timerText", Text("Timer", 0, 5));
        Set(manager, "levels", new List<G9_Levels> { new G9_Levels { time = 75 } });
        var objects = new List<GameObject>();
        foreach (var (name, category, quadrante) in new[] { ("Cabo", G9_Category.Cable, Quadrantes.Quadrante13), ("Motor", G9_Category.Motor, Quadrantes.Quadrante15), ("Sensor", G9_Category.Sensor, Quadrantes.Quadrante17) })
        {
            var item = Draggable(name, Vector3.zero);
            item.AddComponent<DoubleClick>();
            var g9Item = item.AddComponent<G9_Item>();
            g9Item.Category = category;
            g9Item.quadrante = Quadrantes.Quadrante45;
            objects.Add(Prefab(item));

            var slot = Make("Caixa" + name, quadrante);
            slot.AddComponent<BoxCollider2D>();
            slot.AddComponent<DoubleClick>();
            var g9Slot = slot.AddComponent<G9_Slot>();
            g9Slot.Category = category;
            g9Slot.quadrante = quadrante;
        }
        Set(manager, "objects", objects.ToArray());
    }
}
