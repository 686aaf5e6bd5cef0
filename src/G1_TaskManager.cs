using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the scene's tasks and reports whether all of them validate.
/// </summary>
public class G1_TaskManager : MonoBehaviour
{
    [SerializeField]
    List<G1_Tasks> tasks = new List<G1_Tasks>();//criacao de array de tasks


    //Check se as tasks estao finalizadas
    public void CheckTasks()
    {
        // Stops at the first failing task. An empty list counts as all done.
        bool check = true;
        for (int i = 0; i < tasks.Count; i++)
        {
            check = tasks[i].task.ValidateTask();//cada task é identificada no array pelo numero do index
            if (!check)
            {
                break;
            }
        }
        if (check)
        {
            Debug.Log("Todas as tasks foram finalizadas");
        }
        else
        {
            Debug.Log("Ainda faltam tasks para serem finalizados");
        }
    }
}
