/// <summary>
/// Names fifty quadrants and three block kinds. The Quadrantes values take default integers, so
/// Quadrante01 is 0 and Quadrante50 is 49.
/// </summary>
public enum Quadrantes
{
    Quadrante01,
    Quadrante02,
    Quadrante03,
    Quadrante04,
    Quadrante05,
    Quadrante06,
    Quadrante07,
    Quadrante08,
    Quadrante09,
    Quadrante10,
    Quadrante11,
    Quadrante12,
    Quadrante13,
    Quadrante14,
    Quadrante15,
    Quadrante16,
    Quadrante17,
    Quadrante18,
    Quadrante19,
    Quadrante20,
    Quadrante21,
    Quadrante22,
    Quadrante23,
    Quadrante24,
    Quadrante25,
    Quadrante26,
    Quadrante27,
    Quadrante28,
    Quadrante29,
    Quadrante30,
    Quadrante31,
    Quadrante32,
    Quadrante33,
    Quadrante34,
    Quadrante35,
    Quadrante36,
    Quadrante37,
    Quadrante38,
    Quadrante39,
    Quadrante40,
    Quadrante41,
    Quadrante42,
    Quadrante43,
    Quadrante44,
    Quadrante45,
    Quadrante46,
    Quadrante47,
    Quadrante48,
    Quadrante49,
    Quadrante50,
}

/// <summary>
/// The members default to 0, 1 and 2, so an uninitialized field of this type reads as Ground.
/// </summary>
public enum TypeOfBlock
{
    Ground,
    Ladder,
    Empty
}
