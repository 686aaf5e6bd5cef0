/*
 * Holds the ordered program, with blocks[i] placed at slots[i], so the list order is both the run
 * order read by PA_ExecuteProgram and the layout. Adding a block appends it at the next free slot,
 * removing one moves the rest forward, and at most one Start block is accepted.
 */
using System.Collections.Generic;
using UnityEngine;

public class PA_ProgrammingArea : MonoBehaviour
{
    [SerializeField] private List<QuadranteSlot> slots = new List<QuadranteSlot>();
    public List<PA_Blocks> blocks = new List<PA_Blocks>();

    private bool hasStart;


    //=================================================================================================================

    public void SetPositionBlock(PA_Blocks block)
    {
        // When every slot is full, a dropped new block is destroyed.
        if(blocks.Count < slots.Count || blocks.Contains(block))
        {
            // A new Start block is accepted only while none is placed; a second one is destroyed.
            if (!blocks.Contains(block))
            {
                if(block.type == BlockType.Start)
                {
                    if (!hasStart)
                    {
                        hasStart = true;
                        blocks.Add(block);
                        block.transform.position = slots[blocks.Count -1].transform.position;
                    }
                    else
                    {
                        DestroyImmediate(block.gameObject);
                    }
                }
                else
                {
                    blocks.Add(block);
                    block.transform.position = slots[blocks.Count - 1].transform.position;
                }
            }
            else
            {
                // An already placed block that is dropped again returns to its own slot. For
                // example, with 3 slots full, the second block snaps back to slots[1], while a
                // fourth, new block would be destroyed.
                for(int i = 0; i < blocks.Count; i++)
                {
                    if (blocks[i] == block)
                    {
                        block.transform.position = slots[i].transform.position;
                    }
                }
            }
        }
        else
        {
            DestroyImmediate(block.gameObject);
        }
    }

    public void RemoveBlock(PA_Blocks block)
    {
        if (blocks.Contains(block))
        {
            blocks.Remove(block);
            if(block.type == BlockType.Start)
            {
                hasStart = false;
            }

            // After a removal, every remaining block moves to the slot matching its new index,
            // closing the gap.
            for(int i = 0; i < blocks.Count; i++)
            {
                blocks[i].transform.position = slots[i].transform.position;
            }
        }

        // The block's object is destroyed whether or not it was in the list.
        DestroyImmediate(block.gameObject);
    }

    //=================================================================================================================
}
