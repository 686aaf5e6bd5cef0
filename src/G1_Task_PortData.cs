/*
 * A task that counts as done only while its port's value equals dataRequired; the check happens
 * when the task manager calls ValidateTask.
 */
using UnityEngine;

public class G1_Task_PortData : G1_Task
{
    [SerializeField]
    G1_Port port;
    [SerializeField]
    int dataRequired;

    private void Start()
    {
        manager = FindObjectOfType<G1_TaskManager>();
    }

    public override bool ValidateTask()
    {
        if(port.data == dataRequired)
        {
            return true;
        }
        else
        {
            return false;
        }
    }
}
