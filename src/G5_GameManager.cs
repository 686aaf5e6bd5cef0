/*
 * Spawns one coloured cable per level requirement on random grid slots, and advances the level
 * when every cable reports itself correctly placed. CreateCables picks two distinct slots per
 * cable from a separate list built from the generator's slots: one for the draggable start piece
 * and one for the end piece. ConfirmCables counts the correct cables, destroys them and spawns the
 * next level's set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G5_GameManager : MonoBehaviour
{
    [SerializeField] private List<G5_PlaceCable> cables = new List<G5_PlaceCable>();
    [SerializeField] private List<int> qtdCables = new List<int>();
    [SerializeField] private GameObject cablePrefab;
    [SerializeField] private List<Color> colors = new List<Color>();
    private int currentLevel;
    private int cablesConnected;
    private QuadrantesGenerator qg;
    void Start()
    {
        qg = FindObjectOfType<QuadrantesGenerator>();
        StartCoroutine(CreateCables());
    }
    private IEnumerator CreateCables()
    {
        // Removing picked slots from this separate list leaves the generator's own list untouched.
        // The slot at index 38 is dropped, so it is never picked.
        List<Transform> tempSlots = new List<Transform>();
        for (int i = 0; i < qg.slots.Count; i++)
        {
            tempSlots.Add(qg.slots[i]);
        }
        tempSlots.RemoveAt(38);
        // Needs at least qtdCables[currentLevel] colours, and twice that many slots left after the
        // removal.
        for (int i = 0; i < qtdCables[currentLevel]; i++)
        {
            GameObject temp = Instantiate(cablePrefab);
            yield return new WaitForEndOfFrame();
            temp.transform.GetChild(0).GetComponent<SpriteRenderer>().color = colors[i];
            temp.transform.GetChild(1).GetComponent<SpriteRenderer>().color = colors[i];
            temp.transform.GetChild(2).GetComponent<SpriteRenderer>().color = colors[i];
            temp.transform.GetChild(3).GetComponent<LineRenderer>().material.color = colors[i];
            G5_PlaceCable tempSections = temp.transform.GetChild(1).GetComponent<G5_PlaceCable>();
            // Children 0 and 1 share the first slot, and child 1 stores it as its return point and
            // quadrant. Removing each picked slot keeps two cables from landing on the same cell.
            int ran = Random.Range(0, tempSlots.Count);
            temp.transform.GetChild(0).position = tempSlots[ran].position;
            temp.transform.GetChild(1).position = tempSlots[ran].position;
            tempSections.startPosition = tempSlots[ran].position;
            tempSections.quadrante = tempSlots[ran].GetComponent<QuadranteSlot>().quadrante;
            tempSlots.RemoveAt(ran);
            ran = Random.Range(0, tempSlots.Count);
            temp.transform.GetChild(2).transform.position = tempSlots[ran].position;
            tempSlots.RemoveAt(ran);
            cables.Add(tempSections);
            yield return new WaitForEndOfFrame();
        }
    }

    public void ConfirmCables()
    {
        if (currentLevel >= qtdCables.Count) return;
        cablesConnected = 0;
        for (int i = 0; i < cables.Count; i++)
        {
            if (cables[i].isCorrect) cablesConnected++;
        }
        // Every required cable must be correct. Destroying each cable's parent removes its whole
        // prefab instance before the list is cleared.
        if(cablesConnected == qtdCables[currentLevel])
        {
            currentLevel++;
            for (int i = 0; i < cables.Count; i++)
            {
                DestroyImmediate(cables[i].transform.parent.gameObject);
            }
            cables.Clear();
            // After the last level no new cables are spawned, and later calls return at the first
            // check.
            if (currentLevel < qtdCables.Count) StartCoroutine(CreateCables());
        }
        else
        {
            Debug.Log("Tá errado");
        }
    }

}
