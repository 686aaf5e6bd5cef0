/*
 * Models one end of a cable that is dragged onto G1_Port objects and paired with the opposite end
 * in other. Dropping over a port plugs this end in, sets the port's back reference and fires its
 * plug event; dropping elsewhere returns the end to its start and unplugs it. While the end is
 * dragged, every frame marks it disconnected and stops both tools. CheckIfCanExecute runs on
 * plug-in and whenever a port's UpdateData reaches this end. It copies data between ports and ends
 * and, when both ends are plugged, runs the receiving tool with the sender's value.
 */
using UnityEngine;
using UnityEngine.Events;

public class G1_EntradaCabo : QuadranteItems
{
    public bool isConnected = false;
    public G1_Port portConnected;

    /// <summary>
    /// The opposite end of the same cable; it must be assigned, since CheckIfCanExecute and
    /// StopExecutions read it without a null check.
    /// </summary>
    [SerializeField]
    G1_EntradaCabo other;

    Vector2 startPosition;

    int data;

    DragAndDrop dragAndDrop;
    DoubleClick doubleClick;

    private void Start()
    {
        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onDrop.AddListener(() => PlugInPort());
        dragAndDrop.onDrag.AddListener(() => { isConnected = false; StopExecutions(); });

        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());

        startPosition = transform.position;

        // A port set in the Inspector is plugged in at start, the same way a drop would do it.
        if (portConnected != null)
        {
            portConnected.entradaCabo = this;
            transform.position = portConnected.transform.position;
            isConnected = true;
            portConnected.onPlugInPort?.Invoke();

            CheckIfCanExecute();
        }

    }

    private void PlugInPort()
    {
        if (dragAndDrop.OverlapObject != null)
        {
            if (dragAndDrop.OverlapObject.TryGetComponent(out G1_Port port))
            {
                // Moved straight onto another port, the end first leaves the old one.
                if (portConnected != port)
                {
                    PlugOfPort();
                }
                portConnected = port;
                portConnected.entradaCabo = this;
                transform.position = portConnected.transform.position;
                isConnected = true;
                portConnected.onPlugInPort?.Invoke();

                CheckIfCanExecute();
                
            }
            else
            {
                transform.position = startPosition;
                PlugOfPort();
            }
        }
        else
        {
            transform.position = startPosition;
            PlugOfPort();
        }

    }


    void PlugOfPort()
    {
        if (portConnected != null && portConnected.entradaCabo != null)
        {
            portConnected.entradaCabo = null;
        }

        if (portConnected != null)
        {
            portConnected.onPlugOffPort?.Invoke();
            portConnected = null;
            
        }

    }


    /// <summary>
    /// Requires portConnected to be non-null. Example: this end sits on a sending tool whose port
    /// holds 5 and the other end on a motor port. data becomes 5, then case 1 writes 5 to the motor
    /// port and calls Execute(5).
    /// </summary>
    void CheckIfCanExecute()
    {        

        if (portConnected.Tool.canSend)
        {
            data = portConnected.data;            
        }

        if (portConnected.Tool.canExecute)
        {
            portConnected.data = data;
        }


        if (other.portConnected != null)
        {
            if (other.portConnected.Tool.canSend)
            {
                other.data = other.portConnected.data; 
            }

            if (other.portConnected.Tool.canExecute)
            {
                other.portConnected.data = other.data;
            }
        }


        // Each end's flag is cleared while that end is dragged, so a tool runs only once both ends
        // sit in ports.
        if (other.isConnected && isConnected)//CheckPort
        {
            // 1
            if (portConnected.Tool.canSend && !other.portConnected.Tool.canSend && other.portConnected.Tool.canExecute)
            {
                other.portConnected.data = data;
                other.portConnected.Tool.Execute(other.portConnected.data);
            }

            // 2
            if (!portConnected.Tool.canSend && other.portConnected.Tool.canSend && portConnected.Tool.canExecute)
            {
                portConnected.data = other.data;
                portConnected.Tool.Execute(portConnected.data);
            }

        }
        else
        {
            StopExecutions();
        }

    }

    void StopExecutions()
    {        
        if(portConnected != null)
        {
            portConnected.Tool.Stop();
        }
        if (other.portConnected != null)
        {
            other.portConnected.Tool.Stop();            
        }
               
    }

    public void UpdateDatas()
    {
        CheckIfCanExecute();
    }
}
