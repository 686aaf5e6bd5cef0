using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Task is complete while a cable end is plugged into the given port.
/// </summary>
public class G1_Task_PortConnected : G1_Task
{
    //Task que checka se a porta está conectada ou nao

    [SerializeField]
    G1_Port port;

    bool validated = false;//Boolean como a praca está conectada ou nao

    private void Start()
    {
        // A G1_TaskManager must exist in the scene, or CheckPort fails when it reports.
        manager = FindObjectOfType<G1_TaskManager>();//busca no projeto o G1_TaskManager

        // Validation is recomputed on both plug-in and plug-off, so the state follows unplugging
        // too.
        port.onPlugInPort.AddListener(() => CheckPort());//quando o plugar da entrada enviar uma informacao para esse script, pegamos essa informacao checamos a porta
        port.onPlugOffPort.AddListener(() => CheckPort());//quando o plugar da entrada enviar uma informacao para esse script, pegamos essa informacao checamos a porta
    }

    public override bool ValidateTask()
    {
        return validated;//retorna oqie estiver dentro de validated que pode ser true ou false
    }

    public void CheckPort()//checa se estao conectadas as portas
    {
        if(port.entradaCabo != null)
        {
            validated = true;//se estiver conectada 
        }
        else
        {
            validated = false;//se nao estiver conectada
        }

        // Each port change triggers a full recheck of every task.
        manager.CheckTasks();//mandar para o checktasks do manager que seja checado
    }

}
