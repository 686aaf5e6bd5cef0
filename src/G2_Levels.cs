/*
 * A serializable level record of slot objects, object prefabs and a total object count.
 */
using UnityEngine;

[System.Serializable]
public struct G2_Levels
{
    public GameObject[] slots;
    public GameObject[] objectsPrefabs;
    public int totalObjects;
}
