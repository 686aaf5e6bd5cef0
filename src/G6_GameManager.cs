/*
 * Runs a grid route puzzle. A player robot is stepped cell by cell with W/A/S/D or the public Do*
 * methods, and E replays the recorded route with a second robot to see whether it ends on the
 * finish. Start copies the generator's slots, drops fifteen of them and calls RandomPosition to
 * place the start and finish. Each step finds the neighbouring cell by the two-digit number at the
 * end of the quadrant names and tweens there. Only the tween's completion updates the current
 * cell, records the position and removes that cell so it cannot be entered again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class G6_GameManager : MonoBehaviour
{
    [SerializeField] private Transform robot;
    [SerializeField] private Transform AIrobot;
    /// <summary>
    /// Playable cells after the removals. robotSlots holds the cells that can still be entered, and
    /// positions holds the route in the order walked.
    /// </summary>
    private List<Transform> slots = new List<Transform>();
    private List<Vector2> positions = new List<Vector2>();
    private List<Transform> robotSlots = new List<Transform>();
    [SerializeField] private float moveDuration = 0.5f;
    private bool canMove = true;
    private Quadrantes robotPosIndex;
    [SerializeField] private Transform finish;
    [SerializeField] private GameObject trail;
    private QuadrantesGenerator qg;
    private IEnumerator Start()
    {
        qg = FindObjectOfType<QuadrantesGenerator>();
        for (int i = 0; i < qg.slots.Count; i++)
        {
            slots.Add(qg.slots[i]);
        }
        yield return new WaitForEndOfFrame();
        // Indices are removed from highest to lowest, so each removal leaves the lower indices
        // still pointing at the same cells.
        slots.RemoveAt(49);
        slots.RemoveAt(48);
        slots.RemoveAt(47);
        slots.RemoveAt(39);
        slots.RemoveAt(38);
        slots.RemoveAt(37);
        slots.RemoveAt(29);
        slots.RemoveAt(28);
        slots.RemoveAt(27);
        slots.RemoveAt(19);
        slots.RemoveAt(18);
        slots.RemoveAt(17);
        slots.RemoveAt(9);
        slots.RemoveAt(8);
        slots.RemoveAt(7);

        RandomPosition();
    }

    private void Update()
    {
        // canMove blocks new input while a step tween is running; the steps check it too, for the
        // public Do* methods.
        if (Input.GetKeyDown(KeyCode.W) && canMove) StartCoroutine(GoUp());
        if (Input.GetKeyDown(KeyCode.A) && canMove) StartCoroutine(GoLeft());
        if (Input.GetKeyDown(KeyCode.S) && canMove) StartCoroutine(GoDown());
        if (Input.GetKeyDown(KeyCode.D) && canMove) StartCoroutine(GoRight());
        if (Input.GetKeyDown(KeyCode.E) && canMove) ConfirmRoute();
    }

    /// <summary>
    /// Unlike Update, these wrappers do not check canMove first. A step still does nothing while
    /// another is moving, because the match test also requires canMove.
    /// </summary>
    public void DoGoUp() => StartCoroutine(GoUp());
    public void DoGoDown() => StartCoroutine(GoDown());
    public void DoGoLeft() => StartCoroutine(GoLeft());
    public void DoGoRigth() => StartCoroutine(GoRight());
    public IEnumerator GoUp()
    {
        string name = robotPosIndex.ToString();
        // Takes the last two characters of the quadrant name as a number. For a name ending in 45,
        // GoUp seeks 35, GoDown 55, GoLeft 44 and GoRight 46.
        int currentPosition = int.Parse(name.Substring(name.Length - 2));
        currentPosition -= 10;
        // Only cells still in robotSlots can match, so the start cell and visited cells cannot be
        // re-entered. If nothing matches, the coroutine ends and the robot stays put.
        foreach (Transform slot in robotSlots)
        {
            string tempName = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
            int tempPosition = int.Parse(tempName.Substring(tempName.Length - 2));
            if (tempPosition == currentPosition && canMove)
            {
                // Cleared before the tween starts and set back in its completion, so overlapping
                // steps are refused during the move.
                canMove = false;
                robot.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                {
                    robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                    positions.Add(slot.transform.position);
                    // The removal runs in the completion, after this loop has already exited
                    // through yield break, so the list is not changed while it is being
                    // enumerated.
                    robotSlots.Remove(slot);
                    Instantiate(trail, robot.position, Quaternion.identity);
                    canMove = true;
                });
                yield break;
            }
        }
    }
    public IEnumerator GoDown()
    {
        string name = robotPosIndex.ToString();
        int currentPosition = int.Parse(name.Substring(name.Length - 2));
        // Ten more in the cell numbering is the target for a downward step.
        currentPosition += 10;
        foreach (Transform slot in robotSlots)
        {
            string tempName = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
            int tempPosition = int.Parse(tempName.Substring(tempName.Length - 2));
            if (tempPosition == currentPosition && canMove)
            {
                canMove = false;
                robot.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                {
                    robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                    positions.Add(slot.transform.position);
                    robotSlots.Remove(slot);
                    Instantiate(trail, robot.position, Quaternion.identity);
                    canMove = true;
                });
                yield break;
            }
        }
    }
    public IEnumerator GoLeft()
    {
        string name = robotPosIndex.ToString();
        int currentPosition = int.Parse(name.Substring(name.Length - 2));
        // One less in the cell numbering is the target for a leftward step.
        currentPosition -= 1;
        foreach (Transform slot in robotSlots)
        {
            string tempName = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
            int tempPosition = int.Parse(tempName.Substring(tempName.Length - 2));
            if (tempPosition == currentPosition && canMove)
            {
                canMove = false;
                robot.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                {
                    robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                    positions.Add(slot.transform.position);
                    robotSlots.Remove(slot);
                    Instantiate(trail, robot.position, Quaternion.identity);
                    canMove = true;
                });
                yield break;
            }
        }
    }
    public IEnumerator GoRight()
    {
        string name = robotPosIndex.ToString();
        int currentPosition = int.Parse(name.Substring(name.Length - 2));
        currentPosition += 1;
        foreach (Transform slot in robotSlots)
        {
            string tempName = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
            int tempPosition = int.Parse(tempName.Substring(tempName.Length - 2));
            if (tempPosition == currentPosition && canMove)
            {
                canMove = false;
                robot.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                {
                    robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                    positions.Add(slot.transform.position);
                    robotSlots.Remove(slot);
                    Instantiate(trail, robot.position, Quaternion.identity);
                    canMove = true;
                });
                yield break;
            }
        }
    }
    public void ConfirmRoute()
    {
        StartCoroutine(AIWalk());
    }
    private IEnumerator AIWalk()
    {
        // Replays the recorded route, waiting one moveDuration per step so each tween finishes
        // before the next begins. With an empty route, the AI robot stays on the start cell.
        for (int i = 0; i < positions.Count; i++)
        {
            AIrobot.DOMove(positions[i], moveDuration);
            yield return new WaitForSeconds(moveDuration);
        }
        // Wins only if the last recorded position equals the finish position.
        if (AIrobot.position == finish.position)
        {
            Debug.Log("Ganhou");
        }
        else Debug.Log("Perdeu");
    }

    /// <summary>
    /// Picks a random start cell and a random finish cell. Every cell but the start cell is added to
    /// robotSlots.
    /// </summary>
    private void RandomPosition()
    {
        int ran = Random.Range(0, slots.Count);
        for (int i = 0; i < slots.Count; i++)
        {
            robotSlots.Add(slots[i]);
        }
        robot.position = slots[ran].position;
        AIrobot.position = robot.position;
        // Marking the start as used makes the loop below skip it when choosing the finish.
        slots[ran].GetComponent<QuadranteSlot>().used = true;
        robotSlots.Remove(slots[ran]);
        robotPosIndex = slots[ran].GetComponent<QuadranteSlot>().quadrante;
        ran = Random.Range(0, slots.Count);
        // Rerolls until the finish falls off the start cell.
        while (slots[ran].GetComponent<QuadranteSlot>().used)
        {
            ran = Random.Range(0, slots.Count);
        }
        finish.position = slots[ran].position;
        // The finish stays in robotSlots, so the player robot can step onto it.
        slots[ran].GetComponent<QuadranteSlot>().used = true;
    }
}
