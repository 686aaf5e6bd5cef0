/*
 * A placement point: items whose quadrante value matches snap to it in their Awake.
 */
using UnityEngine;

public class QuadranteSlot : MonoBehaviour
{
    public Quadrantes quadrante;
    public bool used;
}
