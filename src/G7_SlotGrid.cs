/*
 * A grid cell that plays its quadrant name on a single click and takes a shot on a double click,
 * reporting hits to the G7 game manager with its CartesianPlan index.
 */
using UnityEngine;

public class G7_SlotGrid : QuadranteItems
{
    public bool hasObject;
    private bool shooted;
    public CartesianPlan index;
    private DoubleClick doubleClick;
    private G7_GameManager gameManager;

    private void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());
        doubleClick.onDoubleClick.AddListener(() => CheckSlot());
        gameManager = FindObjectOfType<G7_GameManager>();
    }
    private void CheckSlot()
    {
        if (!gameManager.populated) return;
        // A cell can be shot only once: it turns green and is reported if it holds a ship, red
        // otherwise. Later shots only log a message.
        if (!shooted)
        {
            if (hasObject)
            {
                GetComponent<SpriteRenderer>().color = Color.green;
                gameManager.CheckEndGame(index);
                shooted = true;
            }
            else
            {
                GetComponent<SpriteRenderer>().color = Color.red;
                shooted = true;
            }
        }
        else
        {
            Debug.Log("Campo já checado");
        }
    }

    public void ResetSlot()
    {
        // Called by StartNewGame before the next level's ships are marked.
        GetComponent<SpriteRenderer>().color = Color.white;
        shooted = false;
        hasObject = false;
    }
}
