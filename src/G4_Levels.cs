/*
 * A serializable level record of four correct-choice integers and an announcement string.
 */
using UnityEngine;

[System.Serializable]
public struct G4_Levels
{
    public int correctAttatch;
    public int correctHead;
    public int correctArms;
    public int correctLegs;
    [TextArea(3,6)]
    public string announced;
}
