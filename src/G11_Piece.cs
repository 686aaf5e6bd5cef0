/*
 * Handles a draggable puzzle piece. On drop it snaps onto correctSlot and stops dragging if that
 * is the object it overlaps. Any other drop, including one onto nothing, sends it back to where it
 * started. A single click plays its name.
 */
using UnityEngine;

[RequireComponent(typeof(DoubleClick))]
[RequireComponent(typeof(DragAndDrop))]

public class G11_Piece : QuadranteItems
{
    [SerializeField] private G11_SlotPiece correctSlot;

    private Vector2 startPosition;

    private DragAndDrop dragAndDrop;
    private DoubleClick doubleClick;

    private G11_LevelManager levelManager;

    void Start()
    {
        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onDrop.AddListener(() =>
        {
            CheckSlot();
        });

        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() =>
        {
            PlayQuadranteName();
        });

        levelManager = FindObjectOfType<G11_LevelManager>();

        // Taken once in Start, so every failed drop returns the piece to its scene placement.
        // Storing it as a Vector2 means a return sets z to 0.
        startPosition = transform.position;
    }

    private void CheckSlot()
    {
        if (dragAndDrop.OverlapObject != null)
        {
            if (dragAndDrop.OverlapObject.TryGetComponent(out G11_SlotPiece slot))
            {
                if (slot == correctSlot)
                {
                    transform.position = slot.transform.position;
                    // assembled must be set before CheckIfPuzzleEnd runs, because that check reads
                    // it. Turning off canDrag keeps a placed piece from being moved again.
                    slot.assembled = true;
                    dragAndDrop.canDrag = false;
                    levelManager.CheckIfPuzzleEnd();
                }
                else
                {
                    transform.position = startPosition;
                }
            }
            else
            {
                transform.position = startPosition;
            }
        }
        else
        {
            transform.position = startPosition;
        }
    }
}
