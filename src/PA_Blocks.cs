/*
 * A draggable program block. On its first drag it leaves a copy in its category, so the palette
 * stays stocked. When dropped over the programming area it is placed there; dropped anywhere else
 * it is destroyed. The trigger callbacks keep canPut in step with whether the block overlaps the
 * area.
 */
using DG.Tweening;
using UnityEngine;

public class PA_Blocks : QuadranteItems
{
    public BlockType type;
    public bool used;

    /// <summary>
    /// Only the first drag spawns a copy; later drags of a placed block just move it.
    /// </summary>
    private bool canSpawnAnother = true;
    private bool canPut;

    private DoubleClick doubleClick;
    private DragAndDrop dragAndDrop;

    private PA_Category category;
    private PA_ProgrammingArea programmingArea;

    // Start is called before the first frame update
    void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());

        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onStartDrag.AddListener(() =>
        {
            SpawnAnotherBlock();
            // Cleared at each drag start and set again only when a drop lands inside the area.
            used = false;
        });
        dragAndDrop.onDrop.AddListener(() => SetBlockPosition());

        category = transform.parent.GetComponent<PA_Category>();
        programmingArea = FindObjectOfType<PA_ProgrammingArea>();

    }

    //=================================================================================================================

    private void SpawnAnotherBlock()
    {
        if (canSpawnAnother)
        {
            GameObject clone = Instantiate(gameObject);
            clone.name = gameObject.name;
            clone.transform.parent = transform.parent;
            // The copy is appended to the category in this block's place, and this block is
            // detached from the category's transform.
            category.AddBlock(clone);
            category.RemoveBlock(gameObject);
            transform.parent = null;


            canSpawnAnother = false;
        }
    }

    private void SetBlockPosition()
    {
        if (canPut)
        {
            programmingArea.SetPositionBlock(this);
            used = true;
        }
        else
        {
            programmingArea.RemoveBlock(this);
        }
    }

    //=================================================================================================================

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.TryGetComponent(out PA_ProgrammingArea pa))
        {
            canPut = true;
        }
    }

    private void OnTriggerExit2D(Collider2D collision)
    {
        if (collision.TryGetComponent(out PA_ProgrammingArea pa))
        {
            canPut = false;

        }
    }
}
