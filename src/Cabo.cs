/*
 * Holds two Entrada references set in the inspector; it has no behavior.
 */
using UnityEngine;

public class Cabo : MonoBehaviour
{
    [SerializeField]
    private Entrada entrada1;
    [SerializeField]
    private Entrada entrada2;
}
