/// <summary>
/// The kinds of programming block, in the order of PA_ExecuteProgram's switch.
/// </summary>
public enum BlockType
{
    Start,
    Up,
    Down,
    Right,
    Left,
    JumpRight,
    JumpLeft,
    Wait1Sec,
    Wait3Sec,
    Wait5Sec,
    Wait10Sec,
    Loop3,
    Loop5,
    Loop10,
    PlaySound1,
    PlaySound2,
    PlaySound3,
    PlayBackgroundSound1,
    PlayBackgroundSound2,
    PlayBackgroundSound3,
    StopSound1,
    StopSound2,
    StopSound3,
    StopAll,
    OneTouch,
    DoubleTouch
}
