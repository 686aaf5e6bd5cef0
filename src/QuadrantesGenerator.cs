/*
 * Holds an inspector-editable list of slot transforms and has no behavior of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class QuadrantesGenerator : MonoBehaviour
{
    public List<Transform> slots = new List<Transform>();
}
