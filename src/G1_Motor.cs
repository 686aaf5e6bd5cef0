/*
 * A tool that turns received values into animation speed: Execute sets the speed to data / 10, so
 * 5 gives 0.5, and Stop freezes it.
 */
using UnityEngine;

public class G1_Motor : G1_Tool
{
    public G1_Port port;

    private void Start()
    {
        canExecute = true;
        GetComponent<Animator>().speed = 0;
    }

    public override void Execute(int data)
    {
        base.Execute(data);

        GetComponent<Animator>().speed = data / 10f;
    }

    public override void Stop()
    {
        base.Stop();
        GetComponent<Animator>().speed = 0;
    }
}
