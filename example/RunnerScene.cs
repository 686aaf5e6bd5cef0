using UnityEngine;

/// <summary>
/// The runner played by ear: G12.
/// </summary>
public static partial class Scenes
{
    static void G12()
    {
        Common();
        Make("G12_GameManager", 0, 6).AddComponent<G12_GameManager>().gameSpeed = 5;

        var ground = Make("Chao", 0, -1);
        ground.transform.localScale = new Vector3(40, 1, 1);
        ground.AddComponent<MeshRenderer>();
        ground.AddComponent<BoxCollider>().size = new Vector3(40, 1, 1);
        ground.AddComponent<G12_Ground>();

        Make("Jogador", -6, 0.5f).AddComponent<CharacterController>().gameObject.AddComponent<G12_Player>();

        var obstacle = Make("Obstaculo", 0, 0);
        obstacle.tag = "Obstacle";
        obstacle.AddComponent<AudioSource>();
        obstacle.AddComponent<BoxCollider>().isTrigger = true;
        Set(obstacle.AddComponent<G12_Obstacle>(), "proximityClip", Sound("Game12/Bip"));
        var spawner = Make("Spawner", 10, 0).AddComponent<G12_Spawner>();
        spawner.objects = new[] { new G12_Spawner.SpawnableObject { prefab = Prefab(obstacle) } };
    }
}
