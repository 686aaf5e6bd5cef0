/*
 * A tool that holds values on its ports and lets keys change them: keys 1 to 3 raise ports 0 to 2
 * by one, and keys 4 to 6 lower them. After each change, UpdateData lets a plugged cable end pass
 * the new value on.
 */
using UnityEngine;

public class G1_Controladora : G1_Tool
{
    [SerializeField]
    G1_Port[] ports;
    [SerializeField]
    int[] initialPortsValue;

    private void Start()
    {
        // initialPortsValue needs at least as many entries as ports, and the key handlers need at
        // least three ports.
        for (int i = 0; i < ports.Length; i++)
        {
            // This only sets the values; no UpdateData call is made, so nothing is pushed through
            // cables at start.
            ports[i].data = initialPortsValue[i];
        }
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Alpha1))
        {
            IncreasePort1Value();
        }
        if (Input.GetKeyDown(KeyCode.Alpha2))
        {
            IncreasePort2Value();
        }
        if (Input.GetKeyDown(KeyCode.Alpha3))
        {
            IncreasePort3Value();
        }

        if (Input.GetKeyDown(KeyCode.Alpha4))
        {
            DecreasePort1Value();
        }
        if (Input.GetKeyDown(KeyCode.Alpha5))
        {
            DecreasePort2Value();
        }
        if (Input.GetKeyDown(KeyCode.Alpha6))
        {
            DecreasePort3Value();
        }
    }

    public void IncreasePort1Value()
    {
        ports[0].data++;
        ports[0].UpdateData();
    }

    public void IncreasePort2Value()
    {
        ports[1].data++;
        ports[1].UpdateData();
    }

    public void IncreasePort3Value()
    {
        ports[2].data++;
        ports[2].UpdateData();
    }

    public void DecreasePort1Value()
    {
        ports[0].data--;
        ports[0].UpdateData();
    }

    public void DecreasePort2Value()
    {
        ports[1].data--;
        ports[1].UpdateData();
    }

    public void DecreasePort3Value()
    {
        ports[2].data--;
        ports[2].UpdateData();
    }
}
