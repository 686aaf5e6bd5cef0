/*
 * Adds no members; as a QuadranteItems subclass it snaps to its matching slot in Awake.
 */
using UnityEngine;

public class PA_Variable : QuadranteItems
{
}
