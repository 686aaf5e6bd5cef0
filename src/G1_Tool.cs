/*
 * Base for tools: the flags steer cable data flow, and Execute and Stop do nothing here.
 */
using UnityEngine;
using UnityEngine.Events;

public class G1_Tool : MonoBehaviour
{
    public bool canExecute;
    public bool canSend;

    public virtual void Execute(int data)
    {
        
    }

    public virtual void Stop()
    {

    }
}
