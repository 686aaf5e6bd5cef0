/*
 * A palette category: a double click toggles whether its blocks are shown, and a single click
 * plays its name. Showing one category hides all the others, so at most one category's blocks are
 * active at a time. The sprite's alpha marks the state: 1 when open, 0.5 when closed.
 */
using System.Collections.Generic;
using UnityEngine;

public class PA_Category : QuadranteItems
{
    /// <summary>
    /// PA_Blocks keeps this list current by swapping a dragged block for its copy through AddBlock
    /// and RemoveBlock.
    /// </summary>
    [SerializeField] List<GameObject> blocks = new List<GameObject>();
    private bool showing;

    private DoubleClick doubleClick;
    private SpriteRenderer spriteRenderer;

    // Start is called before the first frame update
    void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onDoubleClick.AddListener(() => BlocksBehaviour());
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());

        spriteRenderer = GetComponent<SpriteRenderer>();
    }

    //=================================================================================================================

    public void BlocksBehaviour()
    {
        if (showing)
        {
            HideBlocks();
        }
        else
        {
            ShowBlocks();
        }
    }

    //=================================================================================================================

    public void ShowBlocks()
    {
        for (int i = 0; i < blocks.Count; i++)
        {
            blocks[i].gameObject.SetActive(true);
        }
        spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 1);
        showing = true;

        // Every other category in the scene is closed, including ones already hidden.
        foreach (var category in FindObjectsOfType<PA_Category>())
        {
            if(category != this)
            {
                category.HideBlocks();
            }
        }
    }

    public void HideBlocks()
    {
        for (int i = 0; i < blocks.Count; i++)
        {
            blocks[i].gameObject.SetActive(false);
        }
        spriteRenderer.color = new Color(spriteRenderer.color.r, spriteRenderer.color.g, spriteRenderer.color.b, 0.5f);
        showing = false;
    }

    public void RemoveBlock(GameObject block)
    {
        // Removing a block that is not in the list leaves the list unchanged.
        blocks.Remove(block);
    }

    public void AddBlock(GameObject block)
    {
        blocks.Add(block);
    }
}
