/*
 * Shows puzzles one at a time. The first is shown at start, and each ChangeLevel hides the current
 * puzzle and shows the next one, until the list ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class G11_GameManager : MonoBehaviour
{
    [SerializeField] private List<GameObject> puzzles;
    private int currentLevel;

    private void Start()
    {
        puzzles[0].SetActive(true);
    }

    public void ChangeLevel()
    {
        currentLevel += 1;

        if (currentLevel < puzzles.Count)
        {
            puzzles[currentLevel -1].SetActive(false);
            puzzles[currentLevel].SetActive(true);
        }
    }
}
