/*
 * A drop target whose Category G9_Item compares against its own; a single click plays its name.
 */
using UnityEngine;
using UnityEngine.Events;

public class G9_Slot : QuadranteItems
{
    public G9_Category Category;
    private DoubleClick doubleClick;

    void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() =>
        {
            PlayQuadranteName();
        });
    }
}
