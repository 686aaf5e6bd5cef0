/// <summary>
/// Sorts items into cable, motor, sensor or unknown, and keeps a float time per level.
/// </summary>
public enum G9_Category
{
    Cable,
    Motor,
    Sensor,
    IDontKnow
}

[System.Serializable]
public struct G9_Levels
{
    public float time;
}
