/*
 * A drop target for G2_Item, matched by category; a single click calls PlayQuadranteName.
 */
using UnityEngine;
using TMPro;

public class G2_Slot : QuadranteItems
{
    public Category category;

    DoubleClick doubleClick;

    private void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());
    }
}
