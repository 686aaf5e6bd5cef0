/*
 * A puzzle target that plays its name on a single click. assembled is set by the piece that fills
 * it.
 */
using UnityEngine;

public class G11_SlotPiece : QuadranteItems
{
    public bool assembled;

    private DoubleClick doubleClick;

    private void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() =>
            {
                PlayQuadranteName();
            });
    }
}
