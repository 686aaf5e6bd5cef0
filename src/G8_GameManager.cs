/*
 * Lets the player plan a route over QuadranteSlot cells by moving a marker, movementRegister, and
 * then replays that route with the robot. Each move reads the last two digits of the current
 * Quadrantes name as a cell number and offsets it: ±1 sideways, −11 or −9 for jumps. The marker
 * then tweens to the unused slot with that number. After each move, CheckIfHasGround keeps
 * dropping the marker by +10 while that cell is free. Every cell reached goes into positions,
 * which AIWalk replays before comparing the robot's end point with finish.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G8_GameManager : MonoBehaviour
{
    [SerializeField] private float moveDuration = 0.5f;
    [SerializeField] private Transform movementRegister;
    [SerializeField] private Transform robot;
    [SerializeField] private Quadrantes robotPosIndex;
    [SerializeField] private Transform finish;

    private QuadrantesGenerator qg;

    /// <summary>
    /// Copied once from QuadrantesGenerator in Start; cells flagged used by G8_TypeOfBlock act as
    /// solid blocks.
    /// </summary>
    private List<Transform> slots = new List<Transform>();
    /// <summary>
    /// Every cell the marker lands on, in order, including each step of a fall; AIWalk replays
    /// exactly this list.
    /// </summary>
    private List<Quadrantes> positions = new List<Quadrantes>();

    /// <summary>
    /// fallingDown stays true while a drop from CheckIfHasGround plays, and isMoving while a step
    /// plays. Either one makes a new move do nothing.
    /// </summary>
    private bool fallingDown;
    private bool isMoving;

    private IEnumerator Start()
    {
        qg = FindObjectOfType<QuadrantesGenerator>();

        for (int i = 0; i < qg.slots.Count; i++)
        {
            slots.Add(qg.slots[i]);
        }

        yield return new WaitForEndOfFrame();
    }

    private void Update()
    {
        // Keyboard shortcuts for the same moves, with T replaying the route.
        if (Input.GetKeyDown(KeyCode.A))
        {
            StartCoroutine(GoLeft());
        }
        if (Input.GetKeyDown(KeyCode.D))
        {
            StartCoroutine(GoRight());
        }
        if (Input.GetKeyDown(KeyCode.Q))
        {
            StartCoroutine(JumpLeft());
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            StartCoroutine(JumpRight());
        }
        if (Input.GetKeyDown(KeyCode.T))
        {
            StartCoroutine(AIWalk());
        }
    }

    /// <summary>
    /// Void wrappers that start the move coroutines, so they can be called where an IEnumerator
    /// method cannot be wired, such as a UnityEvent.
    /// </summary>
    public void DoGoLeft()
    {
        StartCoroutine(GoLeft());
    }

    public void DoGoRigth()
    {
        StartCoroutine(GoRight());
    }

    public void DoJumpLeft()
    {
        StartCoroutine(JumpLeft());
    }

    public void DoJumpRigth()
    {
        StartCoroutine(JumpRight());
    }

    public IEnumerator GoLeft()
    {
        if (!fallingDown && !isMoving)
        {
            var index = robotPosIndex.ToString();
            // Takes the last two characters as the cell number, so a name ending in "23" gives 23.
            // A name without two trailing digits makes int.Parse throw.
            var moveIndex = int.Parse(index.Substring(index.Length - 2));
            // GoLeft from 23 targets cell 22.
            moveIndex -= 1;

            foreach (var slot in slots)
            {
                var slotIndex = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
                var quaIndex = int.Parse(slotIndex.Substring(slotIndex.Length - 2));

                // Only an unused slot with that number is a target. If none matches, the method
                // ends without setting any flag or moving.
                if (quaIndex == moveIndex && !slot.GetComponent<QuadranteSlot>().used)
                {
                    // Set before the tween starts, so any move requested during it is ignored.
                    isMoving = true;
                    movementRegister.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                    {
                        robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                        positions.Add(slot.GetComponent<QuadranteSlot>().quadrante);
                        isMoving = false;
                        // isMoving is cleared before the fall check, but CheckIfHasGround sets
                        // fallingDown before its first yield. That leaves no frame where a new
                        // move could start between the step and the fall.
                        StartCoroutine(CheckIfHasGround(quaIndex));
                    });
                    // Stops after the first matching slot so only one tween starts.
                    yield break;
                }
            }
        }
    }

    public IEnumerator GoRight()
    {
        if (!fallingDown && !isMoving)
        {
            var index = robotPosIndex.ToString();
            var moveIndex = int.Parse(index.Substring(index.Length - 2));
            // GoRight from 23 targets cell 24.
            moveIndex += 1;

            foreach (var slot in slots)
            {
                var slotIndex = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
                var quaIndex = int.Parse(slotIndex.Substring(slotIndex.Length - 2));

                if (quaIndex == moveIndex && !slot.GetComponent<QuadranteSlot>().used)
                {
                    isMoving = true;
                    movementRegister.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                    {
                        robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                        positions.Add(slot.GetComponent<QuadranteSlot>().quadrante);
                        isMoving = false;
                        StartCoroutine(CheckIfHasGround(quaIndex));
                    });
                    yield break;
                }
            }
        }
    }

    public IEnumerator JumpLeft()
    {
        if (!fallingDown && !isMoving)
        {
            var index = robotPosIndex.ToString();
            var moveIndex = int.Parse(index.Substring(index.Length - 2));
            // With +10 in CheckIfHasGround meaning one row down, −11 goes up and left; for
            // example, 23 becomes 12.
            moveIndex -= 11;

            foreach (var slot in slots)
            {
                var slotIndex = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
                var quaIndex = int.Parse(slotIndex.Substring(slotIndex.Length - 2));

                if (quaIndex == moveIndex && !slot.GetComponent<QuadranteSlot>().used)
                {
                    isMoving = true;
                    movementRegister.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                    {
                        robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                        positions.Add(slot.GetComponent<QuadranteSlot>().quadrante);
                        isMoving = false;
                        StartCoroutine(CheckIfHasGround(quaIndex));
                    });
                    yield break;
                }
            }
        }
    }

    public IEnumerator JumpRight()
    {
        if (!fallingDown && !isMoving)
        {
            var index = robotPosIndex.ToString();
            var moveIndex = int.Parse(index.Substring(index.Length - 2));
            // −9 goes up and right, so 23 becomes 14.
            moveIndex -= 9;

            foreach (var slot in slots)
            {
                var slotIndex = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
                var quaIndex = int.Parse(slotIndex.Substring(slotIndex.Length - 2));

                if (quaIndex == moveIndex && !slot.GetComponent<QuadranteSlot>().used)
                {
                    isMoving = true;
                    movementRegister.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                    {
                        robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                        positions.Add(slot.GetComponent<QuadranteSlot>().quadrante);
                        isMoving = false;
                        StartCoroutine(CheckIfHasGround(quaIndex));
                    });
                    yield break;
                }
            }
        }
    }

    /// <summary>
    /// Drops one row at a time. If the unused cell 10 below exists, the marker tweens there,
    /// records it and calls this again, so it stops above the first used cell or where no slot has
    /// that number. For example, from 12 it checks 22, then 32, and so on.
    /// </summary>
    private IEnumerator CheckIfHasGround(int index)
    {
        var indexStr = robotPosIndex.ToString();
        var moveIndex = int.Parse(indexStr.Substring(indexStr.Length - 2));

        moveIndex += 10;

        foreach (var slot in slots)
        {
            var slotIndex = slot.GetComponent<QuadranteSlot>().quadrante.ToString();
            var quaIndex = int.Parse(slotIndex.Substring(slotIndex.Length - 2));

            if (quaIndex == moveIndex && !slot.GetComponent<QuadranteSlot>().used)
            {
                // Holds for the whole drop. Each step clears it on completion just before the next
                // recursive call sets it again.
                fallingDown = true;
                movementRegister.DOMove(slot.transform.position, moveDuration).OnComplete(() =>
                {
                    robotPosIndex = slot.GetComponent<QuadranteSlot>().quadrante;
                    positions.Add(slot.GetComponent<QuadranteSlot>().quadrante);
                    fallingDown = false;
                    StartCoroutine(CheckIfHasGround(quaIndex));
                });
                yield break;
            }
        }

    }

    public void ConfirmRoute()
    {
        StartCoroutine(AIWalk());
    }

    /// <summary>
    /// Replays positions with the robot, looking up the slot for each recorded Quadrantes value.
    /// Waiting moveDuration per step lets each tween finish before the next starts.
    /// </summary>
    private IEnumerator AIWalk()
    {
        for (int i = 0; i < positions.Count; i++)
        {
            foreach (var slot in FindObjectsOfType<QuadranteSlot>())
            {
                if (slot.quadrante == positions[i])
                {
                    robot.DOMove(slot.transform.position, moveDuration);

                    break;
                }
            }
            yield return new WaitForSeconds(moveDuration);
        }

        // Unity's Vector3 == allows only a tiny tolerance, so this wins only if the last replayed
        // cell sits on finish; an empty route compares the robot's current spot.
        if(robot.position == finish.position)
        {
            Debug.Log("Ganhou");
        }
        else
        {
            Debug.Log("Perdeu");
        }
    }
}
