/*
 * Decides on each drop whether a cable end sits on its intended slot, and exposes the result as
 * isCorrect for the cable manager's confirm check. A single click plays the quadrant's name.
 */
using UnityEngine;

public class G5_PlaceCable : QuadranteItems
{
    [SerializeField] private GameObject correctSlot;
    public bool isCorrect;
    public Vector2 startPosition;
    DragAndDrop dragAndDrop;
    private DoubleClick doubleClick;
    void Start()
    {
        startPosition = transform.position;
        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onDrop.AddListener(()=> CheckCable());
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());
    }

    private void CheckCable()
    {
        // Dropped over nothing, the end returns to startPosition. Dropped over a wrong object, it
        // stays there but counts as incorrect.
        if (dragAndDrop.OverlapObject != null)
        {
            transform.position = dragAndDrop.OverlapObject.transform.position;
            if (correctSlot == dragAndDrop.OverlapObject)
            {
                isCorrect = true;
            }
            else
            {
                isCorrect = false;
            }
        }
        else
        {
            isCorrect = false;
            transform.position = startPosition;
        }
    }
}
