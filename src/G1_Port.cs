/*
 * A connection point on a tool. It holds an int value, the cable end plugged into it and plug
 * events, and forwards value changes to that cable end.
 */
using UnityEngine;
using UnityEngine.Events;

public class G1_Port : MonoBehaviour
{
    G1_Tool tool;

    [HideInInspector]
    public G1_Tool Tool { get => tool; }

    [HideInInspector]
    public G1_EntradaCabo entradaCabo = null;

    [HideInInspector]
    public int data = 0;

    public UnityEvent onPlugInPort;
    public UnityEvent onPlugOffPort;

    private void Awake()
    {
        tool = transform.parent.GetComponent<G1_Tool>();
    }

    public void UpdateData()
    {
        if(entradaCabo != null)
        {
            entradaCabo.UpdateDatas();
        }
    }
}
