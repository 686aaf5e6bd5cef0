/*
 * A grid item that a double click collects. Correct items add to the G3_GameManager count, and any
 * item, right or wrong, is hidden after its first double click. A single click calls
 * PlayQuadranteName.
 */
using UnityEngine;
using UnityEngine.UI;

public class G3_Item : QuadranteItems
{
    public bool canInteract;
    public bool correct;

    DoubleClick doubleClick;
    G3_GameManager gameManager;


    private void OnEnable()
    {
        canInteract = true;

        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onDoubleClick.AddListener(() => InteractItem());
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());

        gameManager = FindObjectOfType<G3_GameManager>();
    }

    void InteractItem()
    {
        if (canInteract)
        {
            if (correct)//procura a informaçao dentro do boolean, item certo = true, item errado = false
            {
                gameManager.AddItemCollected();
            }
            // canInteract is cleared so a later call cannot count this item again.
            canInteract = false;
            gameObject.SetActive(false);
        }

    }

}
