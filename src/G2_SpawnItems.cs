/*
 * Runs the levels of the sorting game, spawning one item at a time onto a moving track and
 * counting correctly placed items. Each spawned item is a child of this object, so RunTrack moves
 * both until this object reaches x = 0 and then releases the item. The item's onCorrectPosition
 * calls CorrectItem, which raises the score and pulls this object back to the track start. It then
 * either spawns again or, once the level's totalObjects is reached, plays the end clip, hides the
 * slots and starts the next level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using DG.Tweening;

public class G2_SpawnItems : MonoBehaviour
{
    [SerializeField]
    GameObject[] levelsLettering;
    [SerializeField]
    TextMeshProUGUI scoreText;

    public List<G2_Levels> levels;

    int previousIndex, newIndex;
    int score;
    int level = 0;

    AudioSource audioSource;

    [Header("Controle de Áudio")]
    [SerializeField]
    AudioClip endLevelClip;

    [Header("Controle Esteira")]
    [SerializeField]
    Animator trackAnimator;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();

        previousIndex = Random.Range(0, levels[level].objectsPrefabs.Length);
        scoreText.text = "Score: " + score.ToString();

        StartLevel();
    }

    void StartLevel()
    {
        for (int i = 0; i < levels[level].slots.Length; i++)
        {
            levels[level].slots[i].SetActive(true);
        }
        Instantiate(levelsLettering[level]);

        score = 0;
        scoreText.text = "Score: " + score.ToString();
        SpawnItem();
    }

    public void SpawnItem()
    {
        newIndex = Random.Range(0, levels[level].objectsPrefabs.Length);
        // Rerolls until the prefab differs from the last one, so a level needs at least two
        // prefabs for this loop to end.
        while (newIndex == previousIndex)
        {
            newIndex = Random.Range(0, levels[level].objectsPrefabs.Length);
        }

        GameObject item = Instantiate(levels[level].objectsPrefabs[newIndex], transform);
        item.transform.localPosition = Vector3.zero;

        previousIndex = newIndex;

        if(item.TryGetComponent(out G2_Item gItem))
        {
            gItem.onCorrectPosition.AddListener(() => CorrectItem());
        }

        StartCoroutine(RunTrack(item));
    }

    void CorrectItem()
    {
        score++;
        scoreText.text = "Score: " + score.ToString();
        // Returns the spawner to the left end of the track, where the next item starts.
        transform.position = new Vector3(-12.9f, transform.position.y);
        if (score < levels[level].totalObjects)
        {
            SpawnItem();
        }
        else
        {
            StartCoroutine(NewLevel());
        }
    }

    /// <summary>
    /// Plays endLevelClip, when set, before the level's slots hide and the next level starts.
    /// </summary>
    IEnumerator NewLevel()
    {
        if (endLevelClip != null)
        {
            audioSource.clip = endLevelClip;
            audioSource.Play();
            yield return new WaitForSeconds(endLevelClip.length);
        }

        for (int i = 0; i < levels[level].slots.Length; i++)
        {
            levels[level].slots[i].SetActive(false);
        }

        yield return new WaitForEndOfFrame();
        // Past the last level, nothing else starts.
        level++;
        if(level < levels.Count)
        {
            StartLevel();
        }
    }
        
    IEnumerator RunTrack(GameObject item)
    {
        trackAnimator.SetBool("isRunning", true);
        int tempCount = 0;
        while (transform.position.x < 0)
        {
            yield return new WaitForEndOfFrame();

            tempCount++;
            // Every 8 frames the spawner steps 0.43 to the right; from x = -12.9 that is about 30
            // steps, or 240 frames.
            if (tempCount % 8 == 0)
            {
                tempCount = 0;
                transform.position = new Vector2(transform.position.x + 0.43f, transform.position.y);
            }
        }
        trackAnimator.SetBool("isRunning", false);
        item.transform.parent = null;
    }
}
