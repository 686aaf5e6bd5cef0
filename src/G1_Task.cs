using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for G1 tasks. Subclasses override ValidateTask to report completion.
/// </summary>
public class G1_Task : MonoBehaviour
{
    protected G1_TaskManager manager;

    public virtual bool ValidateTask()//valida qual task especifica v oi instanciada naquele script e retorna sim ou nao
    {
        return false;//como generico esse retorno false nunca vai ser chamado
    }
}
