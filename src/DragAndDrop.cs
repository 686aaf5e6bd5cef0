using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Makes a sprite follow the mouse and tracks the nearest overlapping object for drop logic.
/// </summary>
[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(Rigidbody2D))]
[RequireComponent(typeof(SpriteRenderer))]
public class DragAndDrop : MonoBehaviour
{
    /// <summary>
    /// Evento disparado no primeiro frame exato que inicia o drag no OnMouseDown
    /// </summary>
    public UnityEvent onStartDrag;
    /// <summary>
    /// Evento disparado a cada frame que estiver sendo arrastado
    /// </summary>
    public UnityEvent onDrag;
    /// <summary>
    /// Evento disparado no primeiro frame exato que para de ser arrastado no OnMouseUp
    /// </summary>
    public UnityEvent onDrop;


    bool isDragging = false;

    public bool IsDragging { get => isDragging;}


    public bool canDrag = true;

    GameObject overlapObject;

    public GameObject OverlapObject { get => overlapObject;}

    Rigidbody2D rb2d;
    Collider2D coll2d;
    SpriteRenderer spriteRenderer;


    private void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        // Kinematic trigger body: it still gets trigger callbacks but is never pushed by physics.
        rb2d.isKinematic = true;
        rb2d.collisionDetectionMode = CollisionDetectionMode2D.Continuous;
        rb2d.gravityScale = 0;//Todos os itens que forem draggable precisa que a gravidade seja zero para nao ter problemas de colisao e interacoes

        coll2d = GetComponent<Collider2D>();
        coll2d.isTrigger = true;

        spriteRenderer = GetComponent<SpriteRenderer>();

        // onDrag fires every frame, so the sorting layer is reset each frame while dragging. Both
        // layer names must exist in the project.
        onDrag.AddListener(() => spriteRenderer.sortingLayerName = "Dragging");
        onDrop.AddListener(() => spriteRenderer.sortingLayerName = "Default");
    }

    public void OnMouseDown()
    {
        isDragging = true;
        // Dragging state starts even if canDrag is false. In that case the object just doesn't
        // move, but the drop still fires on release.
        onStartDrag?.Invoke();
    }

    public void OnMouseUp()
    {
        isDragging = false;
        onDrop?.Invoke();
    }

    void Update()
    {
        if(isDragging && canDrag)
        {
            // Moves by the offset, not to the point, so the object's centre jumps to the cursor.
            Vector2 distance = Camera.main.ScreenToWorldPoint(Input.mousePosition) - transform.position;
            transform.Translate(distance);
            onDrag?.Invoke();
        }
    }

    /// <summary>
    /// Runs for every overlapping collider, not only while dragging, so the nearest overlap is
    /// always kept up to date.
    /// </summary>
    private void OnTriggerStay2D(Collider2D collision)
    {
        if(overlapObject == null)
        {
            overlapObject = collision.gameObject;
        }
        else
        {
            // Checa se o objeto detectado no trigger esta mais perto do que o objeto que foi atribuido previamente
            if(Vector2.Distance(transform.position, collision.transform.position) < Vector2.Distance(transform.position, overlapObject.transform.position))
            {
                overlapObject = collision.gameObject;
            }
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        // Only a departure of the current object clears it. Another still-overlapping object is
        // picked up again on the next stay callback.
        if(overlapObject == collision.gameObject)
        {
            overlapObject = null;
        }
    }

}
