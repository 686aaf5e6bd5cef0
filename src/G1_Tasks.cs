/*
 * Holds category and color enums, plus a serializable pairing of a task with its text.
 */
using UnityEngine;

public enum Category
{
    Robot,
    MechanicalPiece,
    Eletronic,
    Sensor,
    Actuator
}

[System.Serializable]
public enum Colors
{
    Vermelho,
    Amarelo,
    Azul,
    Verde,
    Roxo,
    Preto,
    Marrom,
    Laranja
}

[System.Serializable]
public struct G1_Tasks
{
    /// <summary>
    /// The inspector shows this field as a box between 3 and 10 lines tall.
    /// </summary>
    [TextArea(3, 10)]
    public string description;
    public G1_Task task;
}
