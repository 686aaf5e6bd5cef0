using UnityEngine;

/// <summary>
/// Counts correct items collected and moves to the next grid level when all are found.
/// </summary>
public class G3_GameManager : MonoBehaviour
{
    G3_GridCreator gridCreator;    

    int level = 0;//atribuimos um valor para o level, esse valor vai ser colocado na funcao NextLevel

    int itemsCollected = 0;//um contador para contar quais itens foram coletados

    int totalItems;//itens totais do nvel

    private void Start()
    {
        gridCreator = FindObjectOfType<G3_GridCreator>();
        // NextLevel returns the number of correct items to find, or 0 past the last level.
        totalItems = gridCreator.NextLevel(level);//faco uma referencia para comecar no level que esta sendo mandado no inicio, no caso 0
    }

    public void AddItemCollected()
    {
        itemsCollected++;
        CheckEndLevel();
    }

    void CheckEndLevel()
    {
        // Level changes only when all correct items are collected. Wrong picks never count.
        if(itemsCollected >= totalItems)
        {
            level++;//subo em um para o novo level, pq todos os itens foram coletados
            totalItems = gridCreator.NextLevel(level);//atualiza o totalgameObject no start com o NextLevel
            itemsCollected = 0;

            if(totalItems == 0)
            {
                Debug.Log("Acabou as fases");
            }
        }
    }

}
