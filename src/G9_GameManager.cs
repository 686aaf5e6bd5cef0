/*
 * Runs a timed sorting round, spawning one random item at a time and never the same prefab twice
 * in a row when there are several. Each correct sort adds to score and spawns the next item. A
 * countdown from the current level's time updates timerText every second and, at zero, destroys
 * any items left.
 */
using System.Collections;
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class G9_GameManager : MonoBehaviour
{
    private int score;
    private int level;
    /// <summary>
    /// −1 matches no index, so the first pick is never rejected.
    /// </summary>
    private int previousObject = -1;

    [Header("Game Settings")]
    [SerializeField] private Transform spawnPosition;
    [SerializeField] private GameObject[] objects;
    [SerializeField] private List<G9_Levels> levels = new List<G9_Levels>();

    [Header("Timer Settings")]
    [SerializeField] private TextMeshProUGUI timerText;

    private void Start()
    {
        StartCoroutine(StartTimer(levels[level].time));
        StartCoroutine(SpawnObject());
    }

    public void CorrectItem()
    {
        score += 1;
        StartCoroutine(SpawnObject());
    }

    private IEnumerator SpawnObject()
    {
        var newObject = Random.Range(0, objects.Length);

        // The check on objects.Length keeps a single-prefab list from looping forever.
        while (objects.Length > 1 && newObject == previousObject)
        {
            newObject = Random.Range(0, objects.Length);
        }

        previousObject = newObject;

        yield return new WaitForEndOfFrame();

        var obj = Instantiate(objects[newObject], spawnPosition.position, Quaternion.identity);
        // The item needs gm to report a correct sort back through CorrectItem.
        obj.GetComponent<G9_Item>().gm = this;
        obj.transform.position = spawnPosition.position;
    }

    private IEnumerator StartTimer(float seconds)
    {
        float minutes;

        if ((seconds / 60f) >= 1)
        {
            // Whole minutes, then the remainder as seconds; for example, 125 gives "2:5", since
            // seconds are not zero-padded.
            minutes = (seconds - (seconds % 60)) / 60;
            timerText.text = minutes.ToString() + ":" + (seconds % 60).ToString();
        }
        else
        {
            timerText.text = 0.ToString() + ":" + (seconds % 60).ToString();
        }

        yield return new WaitForSeconds(1);

        // With a fractional start such as 2.5, the steps are 1.5, 0.5 and −0.5, and the last ends
        // the countdown.
        seconds = seconds - 1;

        if (seconds > 0)
        {
            // Each tick starts a fresh coroutine one second later instead of looping.
            StartCoroutine(StartTimer(seconds));
        }
        else
        {
            timerText.text = "0:0";

            foreach (var item in FindObjectsOfType<G9_Item>())
            {
                DestroyImmediate(item.gameObject);
            }

            StopCoroutine(StartTimer(0));
        }
    }
}
