/*
 * Spawns a random prefab three seconds after being enabled, at its prefab position offset by the
 * spawner's. Obstacles call Spawn again as they leave.
 */
using UnityEngine;

public class G12_Spawner : MonoBehaviour
{
    public SpawnableObject[] objects;

    private void OnEnable()
    {
        Invoke("Spawn", 3);
    }

    private void OnDisable()
    {
        // Cancels the pending first spawn if the spawner is disabled within those three seconds.
        CancelInvoke();
    }

    public void Spawn()
    {
        GameObject gameObject = Instantiate(objects[Random.Range(0, objects.Length)].prefab);
        gameObject.transform.position += transform.position;
    }

    [System.Serializable]
    public struct SpawnableObject
    {
        public GameObject prefab;
    }
}
