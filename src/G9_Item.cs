/*
 * A draggable item that plays its name on a single click. Dropped on a G9_Slot of the same
 * Category, it reports the correct sort and destroys itself. Any other drop sends it back to where
 * it was when enabled.
 */
using UnityEngine;
using UnityEngine.Events;

public class G9_Item : QuadranteItems
{
    public G9_Category Category;
    private Vector2 startPosition;
    private DoubleClick doubleClick;
    private DragAndDrop dragAndDrop;
    public G9_GameManager gm;

    private void OnEnable()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() =>
        {
            PlayQuadranteName();
        });

        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onDrop.AddListener(() =>
        {
            CheckCategory();
        });

        // Taken in OnEnable, so the return point is the spawn position. As a Vector2 it sets z to
        // 0 on return.
        startPosition = transform.position;
    }

    void CheckCategory()
    {
        if(dragAndDrop.OverlapObject != null)
        {
            if (dragAndDrop.OverlapObject.TryGetComponent(out G9_Slot slot))
            {
                if (slot.Category == Category)
                {
                    // gm must already be set by the spawner. CorrectItem runs before the destroy
                    // so the next item gets scheduled.
                    gm.CorrectItem();
                    DestroyImmediate(gameObject);
                }
                else
                {
                    // A wrong category only logs and returns the item; score is not changed.
                    Debug.Log("Errou");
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
