/// <summary>
/// Labels a 6-by-5 grid row by row, so a cell's value is (row − 1) × 6 + column offset; C3 is 2 × 6
/// + 2 = 14. Each ship lists the cells it occupies, each with a found flag.
/// </summary>
public enum CartesianPlan
{
    A1, B1, C1, D1, E1, F1,
    A2, B2, C2, D2, E2, F2,
    A3, B3, C3, D3, E3, F3,
    A4, B4, C4, D4, E4, F4,
    A5, B5, C5, D5, E5, F5
}

[System.Serializable]
public struct G7_Level
{
    public G7_Ship[] ships;
}

[System.Serializable]
public struct G7_Ship
{
    public string name;
    public G7_Slot[] slots;
}

[System.Serializable]
public struct G7_Slot
{
    public CartesianPlan slotUsed;
    public bool slotFounded;
}
