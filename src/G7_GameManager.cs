/*
 * Runs a ship-finding grid over a list of levels. PopulateGrid marks every grid slot occupied by a
 * ship of the current level and counts ships of length one, two and three. Each hit reported by a
 * slot goes through CheckIfObjectWasFound, which marks that ship cell found and decrements the
 * length counter once all of the ship's cells are found. When all three counters reach zero, the
 * level advances and StartNewGame resets every slot and repopulates.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G7_GameManager : MonoBehaviour
{
    [SerializeField] private List<G7_Level> levels = new List<G7_Level>();
    private int currentLevel;
    [SerializeField] private G7_SlotGrid[] slots;
    /// <summary>
    /// True once PopulateGrid has marked every ship cell of the level; until then a shot is ignored.
    /// </summary>
    public bool populated;
    /// <summary>
    /// Counts of ships still unfound per length. Ships of any other length are not counted, so they
    /// never hold back the end of a level.
    /// </summary>
    private int lengthOne;
    private int lengthTwo;
    private int lengthThree;

    private void Start()
    {
        StartCoroutine(PopulateGrid());
    }

    private IEnumerator PopulateGrid()
    {
        for (int i = 0; i < levels[currentLevel].ships.Length; i++)
        {
            if (levels[currentLevel].ships[i].slots.Length == 1) lengthOne++;
            if (levels[currentLevel].ships[i].slots.Length == 2) lengthTwo++;
            if (levels[currentLevel].ships[i].slots.Length == 3) lengthThree++;
            for (int j = 0; j < levels[currentLevel].ships[i].slots.Length; j++)
            {
                // Waits a frame after every slot compared, so populating takes many frames and
                // shots are refused until it ends.
                foreach (var shot in slots)
                {
                    if (shot.index == levels[currentLevel].ships[i].slots[j].slotUsed)
                    {
                        shot.hasObject = true;
                    }
                    yield return new WaitForEndOfFrame();
                }
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        populated = true;
    }

    public void CheckEndGame(CartesianPlan slot)
    {
        StartCoroutine(CheckIfObjectWasFound(slot));
    }
    private IEnumerator StartNewGame()
    {
        // Clearing populated first makes the slots ignore shots while they are reset and refilled.
        populated = false;
        foreach (var item in slots)
        {
            item.ResetSlot();
        }
        yield return new WaitForEndOfFrame();
        StartCoroutine(PopulateGrid());

    }
    private IEnumerator CheckIfObjectWasFound(CartesianPlan slot)
    {
        for (int i = 0; i < levels[currentLevel].ships.Length; i++)
        {
            for (int j = 0; j < levels[currentLevel].ships[i].slots.Length; j++)
            {
                // A two-cell ship hit on its first cell only sets that cell found and breaks. The
                // hit on its second cell finds all cells found and takes lengthTwo from 1 to 0.
                // Each break leaves only the inner loop, so later ships are still checked.
                if (levels[currentLevel].ships[i].slots[j].slotUsed == slot)
                {
                    levels[currentLevel].ships[i].slots[j].slotFounded = true;
                    bool allFound = true;
                    for (int z = 0; z < levels[currentLevel].ships[i].slots.Length; z++)
                    {
                        if (!levels[currentLevel].ships[i].slots[z].slotFounded)
                        {
                            allFound = false;
                            break;
                        }
                    }
                    yield return new WaitForEndOfFrame();
                    if (!allFound) break;
                    if (levels[currentLevel].ships[i].slots.Length == 1) lengthOne--;
                    if (levels[currentLevel].ships[i].slots.Length == 2) lengthTwo--;
                    if (levels[currentLevel].ships[i].slots.Length == 3) lengthThree--;
                    break;
                }
                yield return new WaitForEndOfFrame();
            }
            yield return new WaitForEndOfFrame();
        }
        yield return new WaitForSeconds(1f);
        // Checked one second after every hit, whether or not the hit completed a ship.
        if(lengthOne <= 0 && lengthTwo <= 0 && lengthThree <= 0)
        {
            currentLevel++;
            if (currentLevel < levels.Count) StartCoroutine(StartNewGame());
        }
    }
}
