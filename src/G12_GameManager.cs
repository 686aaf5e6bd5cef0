using UnityEngine;

/// <summary>
/// Holds the runner's speed, which the ground and the obstacles read, and ends the run on a hit.
/// </summary>
public class G12_GameManager : MonoBehaviour
{
    public static G12_GameManager Instance;

    public float gameSpeed;

    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Stops the ground and the obstacles, no new obstacle comes, the player stops and the beeping
    /// ends.
    /// </summary>
    public void GameOver()
    {
        gameSpeed = 0;

        FindObjectOfType<G12_Spawner>().enabled = false;
        FindObjectOfType<G12_Player>().enabled = false;

        foreach (var obstacle in FindObjectsOfType<G12_Obstacle>())
        {
            obstacle.canPlay = false;
        }

        Debug.Log("Perdeu");
    }
}
