/*
 * Marks each slot with this block's quadrante as used, so G8_GameManager moves and falls treat
 * that cell as solid.
 */
using UnityEngine;

public class G8_TypeOfBlock : QuadranteItems
{
    public TypeOfBlock type;

    private void Start()
    {
        foreach (var slot in FindObjectsOfType<QuadranteSlot>())
        {
            if (slot.quadrante == quadrante)
            {
                slot.used = true;
            }
        }
    }
}
