/*
 * Holds one puzzle's slots, collected from its children on enable, and moves the game to the next
 * puzzle once every slot is assembled. Pieces call CheckIfPuzzleEnd after each correct drop.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class G11_LevelManager : MonoBehaviour
{
    private List<G11_SlotPiece> slots = new List<G11_SlotPiece>();

    private G11_GameManager gameManager;

    private void OnEnable()
    {
        slots = transform.GetComponentsInChildren<G11_SlotPiece>().ToList();
        gameManager = FindObjectOfType<G11_GameManager>();
    }

    public void CheckIfPuzzleEnd()
    {
        // With no slots the flag stays true, so an empty puzzle counts as finished.
        var check = true;

        for (int i = 0; i < slots.Count; i++)
        {
            if (!slots[i].assembled)
            {
                check = false;
                break;
            }
        }

        if (!check)
        {
            Debug.Log("Ainda falta peças");
        }
        else
        {
            Debug.Log("Quebra-cabeça terminou");
            gameManager.ChangeLevel();
        }
    }
}
