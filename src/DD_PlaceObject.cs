/*
 * Snaps a dragged object onto a place point on drop, or returns it to where it started. While
 * dragging, trigger contacts keep the nearest overlapping DD_PlacePoint, and leaving that point's
 * trigger forgets it. DragAndDrop's onDrop then calls TryPlaceObject. If a target is assigned,
 * only that target is accepted; otherwise any point is. A successful placement raises onPlace.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(DragAndDrop))]
public class DD_PlaceObject : MonoBehaviour
{
    /// <summary>
    /// Left empty, any place point is accepted; when set, all other points send the object back to
    /// its start.
    /// </summary>
    [SerializeField]
    private DD_PlacePoint target;
    public UnityEvent onPlace;

    Vector2 startPosition;

    DragAndDrop dragAndDrop;

    DD_PlacePoint placePoint;


    private void Start()
    {
        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onDrop.AddListener(() => TryPlaceObject());

        startPosition = transform.position;
    }

    private void TryPlaceObject()
    {
        if (target != null)
        {
            if (placePoint != null && placePoint == target)
            {
                transform.position = placePoint.transform.position;
                onPlace?.Invoke();
            }
            else
            {
                transform.position = startPosition;
            }
        }
        else
        {
            if (placePoint != null)
            {
                transform.position = placePoint.transform.position;
                onPlace?.Invoke();
            }
            else
            {
                transform.position = startPosition;
            }
        }
    }

    private void OnTriggerStay2D(Collider2D collision)
    {
        // Points are only tracked while dragging; of two overlapping points the nearer one wins,
        // and a tie keeps the current point.
        if (dragAndDrop.IsDragging)
        {
            if (collision.gameObject.TryGetComponent(out DD_PlacePoint newPlacePoint))
            {
                if (placePoint == null)
                {
                    placePoint = newPlacePoint;
                }
                else if (Vector2.Distance(transform.position, newPlacePoint.transform.position) < Vector2.Distance(transform.position, placePoint.transform.position))
                {
                    placePoint = newPlacePoint;
                }
            }
        }

    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.gameObject.TryGetComponent(out DD_PlacePoint leavedPlacePoint))
        {
            if (placePoint == leavedPlacePoint)
            {
                placePoint = null;
            }
        }
    }
}
