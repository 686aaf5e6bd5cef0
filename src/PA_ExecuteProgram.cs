/*
 * Runs the block program laid out in PA_ProgrammingArea when the A key is pressed. A coroutine
 * walks the blocks list in order and, depending on each block's type, tweens the map Transform
 * with DOTween, waits, plays or stops sounds on AudioSources it adds to this GameObject, or pauses
 * until SimpleTouch or DoubleTouch is called. Apart from Start and the two touch blocks, each
 * block is skipped until a Start block has set canStart. Loop blocks hand the following block to
 * RepeatAction, and the main coroutine waits on isRepeating until it finishes. At the end all
 * added audio is destroyed, the map returns to the origin and the run state is cleared.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;

public class PA_ExecuteProgram : MonoBehaviour
{
    /// <summary>
    /// Seconds each single move tween lasts, and also the fixed pause after Right, Left and jump
    /// blocks; a jump spends half of it on each of its two legs.
    /// </summary>
    [SerializeField] private float timePerAction;
    [SerializeField] Transform map;
    /// <summary>
    /// Distances the map shifts in BlockMove for one horizontal step (moveX) or one vertical step
    /// (moveY).
    /// </summary>
    [SerializeField] private float moveX;
    [SerializeField] private float moveY;
    [SerializeField] private AudioClip sound1;
    [SerializeField] private AudioClip sound2;
    [SerializeField] private AudioClip sound3;

    /// <summary>
    /// Set by BlockMove and cleared only in the last tween's OnComplete callback; Up and Down
    /// blocks poll it to wait for the move to finish.
    /// </summary>
    private bool executing;
    /// <summary>
    /// True while ExecuteProgram runs, so Update cannot start a second, overlapping run.
    /// </summary>
    private bool play;
    /// <summary>
    /// Opened by a Start block and reset at the end of every run, so each run needs its own Start
    /// block before other blocks take effect.
    /// </summary>
    private bool canStart;
    /// <summary>
    /// Handshake with RepeatAction: set before starting it, cleared by RepeatAction when it ends,
    /// and polled by the main loop in between.
    /// </summary>
    private bool isRepeating;
    private PA_ProgrammingArea programmingArea;

    /// <summary>
    /// Raised by SimpleTouch and DoubleTouch. The touch blocks clear them first, so only a touch
    /// that arrives after the block is reached releases it.
    /// </summary>
    private bool touch;
    private bool doubleTouch;

    // Start is called before the first frame update
    void Start()
    {
        // Takes the first PA_ProgrammingArea in the scene. Its blocks list is read anew at each
        // step, so the loop bound follows the list's current Count.
        programmingArea = FindObjectOfType<PA_ProgrammingArea>();
    }

    // Update is called once per frame
    void Update()
    {
        // A key press while a run is in progress is ignored.
        if (Input.GetKeyDown(KeyCode.A) && !play)
        {
            StartCoroutine(ExecuteProgram());
        }
    }

    //=================================================================================================================

    private IEnumerator ExecuteProgram()
    {
        // Set before the first yield, so the guard in Update holds from the very start of the run.
        play = true;

        for (int i = 0; i < programmingArea.blocks.Count; i++)
        {
            switch (programmingArea.blocks[i].type)
            {
                // Start takes no time; it only opens the canStart gate for the blocks after it, so
                // blocks placed before a Start block do nothing.
                case BlockType.Start:
                    BlockStart();
                    break;
                case BlockType.Up:
                    // Up and Down wait on the executing flag, so the block ends when the tween's
                    // OnComplete runs rather than after a fixed time.
                    if (canStart)
                    {
                        BlockMove(BlockType.Up);
                        while (executing)
                        {
                            yield return new WaitForEndOfFrame();
                        }
                    }
                    break;
                case BlockType.Down:
                    if (canStart)
                    {
                        BlockMove(BlockType.Down);
                        while (executing)
                        {
                            yield return new WaitForEndOfFrame();
                        }
                    }
                    break;
                // Right and Left wait exactly timePerAction, the tween's own length, instead of
                // polling executing.
                case BlockType.Right:
                    if (canStart)
                    {
                        BlockMove(BlockType.Right);
                        yield return new WaitForSeconds(timePerAction);
                    }
                    break;
                case BlockType.Left:
                    if (canStart)
                    {
                        BlockMove(BlockType.Left);
                        yield return new WaitForSeconds(timePerAction);
                    }
                    break;
                // A jump's two legs of timePerAction/2 add up to the same timePerAction pause.
                case BlockType.JumpRight:
                    if (canStart)
                    {
                        BlockMove(BlockType.JumpRight);
                        yield return new WaitForSeconds(timePerAction);
                    }
                    break;
                case BlockType.JumpLeft:
                    if (canStart)
                    {
                        BlockMove(BlockType.JumpLeft);
                        yield return new WaitForSeconds(timePerAction);
                    }
                    break;
                // Wait blocks only pause the coroutine; nothing else changes.
                case BlockType.Wait1Sec:
                    if (canStart)
                    {
                        yield return new WaitForSeconds(1f);
                    }
                    break;
                case BlockType.Wait3Sec:
                    if (canStart)
                    {
                        yield return new WaitForSeconds(3f);
                    }
                    break;
                case BlockType.Wait5Sec:
                    if (canStart)
                    {
                        yield return new WaitForSeconds(5f);
                    }
                    break;
                case BlockType.Wait10Sec:
                    if (canStart)
                    {
                        yield return new WaitForSeconds(10f);
                    }
                    break;
                // RepeatAction runs the next block qtd-1 times, then this loop moves on to that
                // block and runs it once more itself. For example, Loop3 followed by Right gives
                // two Right moves inside RepeatAction plus one here, three in all.
                case BlockType.Loop3:
                    if (canStart)
                    {
                        isRepeating = true;
                        StartCoroutine(RepeatAction(3, i));
                        while (isRepeating)
                        {
                            yield return new WaitForEndOfFrame();
                        }
                    }
                    break;
                case BlockType.Loop5:
                    if (canStart)
                    {
                        isRepeating = true;
                        StartCoroutine(RepeatAction(5, i));
                        while (isRepeating)
                        {
                            yield return new WaitForEndOfFrame();
                        }
                    }
                    break;
                case BlockType.Loop10:
                    if (canStart)
                    {
                        isRepeating = true;
                        StartCoroutine(RepeatAction(10, i));
                        while (isRepeating)
                        {
                            yield return new WaitForEndOfFrame();
                        }
                    }
                    break;
                case BlockType.PlaySound1:
                    if (canStart)
                    {
                        // Each play gets a fresh AudioSource. The coroutine waits for the clip's
                        // full length before removing the source, so a one-shot sound never
                        // overlaps later blocks.
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = sound1;
                        audio.Play();
                        yield return new WaitForSeconds(sound1.length);
                        Destroy(audio);
                    }
                    break;
                case BlockType.PlaySound2:
                    if (canStart)
                    {
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = sound2;
                        audio.Play();
                        yield return new WaitForSeconds(sound2.length);
                        Destroy(audio);
                    }
                    break;
                case BlockType.PlaySound3:
                    if (canStart)
                    {
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = sound3;
                        audio.Play();
                        yield return new WaitForSeconds(sound3.length);
                        Destroy(audio);
                    }
                    break;
                // Background sounds loop and do not block. Their AudioSource stays until a
                // matching StopSound, a StopAll or the end of the run destroys it.
                case BlockType.PlayBackgroundSound1:
                    if (canStart)
                    {
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = sound1;
                        audio.loop = true;
                        audio.Play();
                    }
                    break;
                case BlockType.PlayBackgroundSound2:
                    if (canStart)
                    {
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = sound2;
                        audio.loop = true;
                        audio.Play();
                    }
                    break;
                case BlockType.PlayBackgroundSound3:
                    if (canStart)
                    {
                        AudioSource audio = gameObject.AddComponent<AudioSource>();
                        audio.clip = sound3;
                        audio.loop = true;
                        audio.Play();
                    }
                    break;
                case BlockType.StopSound1:
                    if (canStart)
                    {
                        // Sources are matched by clip, so every looping copy of sound1 started by
                        // repeated background blocks is removed together.
                        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
                        foreach (var audio in audios)
                        {
                            if(audio.clip == sound1)
                            {
                                Destroy(audio);
                            }
                        }
                    }
                    break;
                case BlockType.StopSound2:
                    if (canStart)
                    {
                        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
                        foreach (var audio in audios)
                        {
                            if (audio.clip == sound2)
                            {
                                Destroy(audio);
                            }
                        }
                    }
                    break;
                case BlockType.StopSound3:
                    if (canStart)
                    {
                        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
                        foreach (var audio in audios)
                        {
                            if (audio.clip == sound3)
                            {
                                Destroy(audio);
                            }
                        }
                    }
                    break;
                case BlockType.StopAll:
                    if (canStart)
                    {
                        // Removes every AudioSource on this GameObject, whatever clip it plays.
                        AudioSource[] audios = gameObject.GetComponents<AudioSource>();
                        foreach (var audio in audios)
                        {
                            Destroy(audio);
                        }
                    }
                    break;
                // Touch blocks run even before Start. The flag is cleared first so that an earlier
                // touch cannot release this wait.
                case BlockType.OneTouch:
                    touch = false;                    
                    while(!touch)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    break;
                case BlockType.DoubleTouch:
                    doubleTouch = false;
                    while (!doubleTouch)
                    {
                        yield return new WaitForEndOfFrame();
                    }
                    break;
            }
        }

        // Pauses for one frame before cleanup, after the last block finishes.
        yield return new WaitForEndOfFrame();

        // Destroys all sources still on this object, including looping background sounds left
        // running.
        AudioSource[] allAudio = gameObject.GetComponents<AudioSource>();
        foreach (var audio in allAudio)
        {
            Destroy(audio);
        }

        // Resets the map and the run flags, so the next A press starts from the origin and needs a
        // Start block again.
        map.transform.position = Vector3.zero;
        play = false;
        canStart = false;
    }

    //=================================================================================================================

    private void BlockStart()
    {
        canStart = true;
    }

    /// <summary>
    /// Starts a DOTween move of the map relative to its current position: Up moves it down by
    /// moveY, Down moves it up, Right moves it left by moveX and Left moves it right. Each finished
    /// move clears executing and snaps the map back to Vector3.zero, so successive moves do not add
    /// up.
    /// </summary>
    private void BlockMove(BlockType direction)
    {
        executing = true;

        if (direction == BlockType.Up)
        {
            map.DOMove(new Vector3(map.position.x, map.position.y - moveY), timePerAction).OnComplete(() =>
            {
                executing = false;
                map.transform.position = Vector3.zero;

            });
        }
        if (direction == BlockType.Down)
        {
            map.DOMove(new Vector3(map.position.x , map.position.y + moveY), timePerAction).OnComplete(() =>
            {
                executing = false;
                map.transform.position = Vector3.zero;

            });
        }
        if (direction == BlockType.Right)
        {
            map.DOMove(new Vector3(map.position.x - moveX, map.position.y), timePerAction).OnComplete(() =>
            {
                executing = false;
                map.transform.position = Vector3.zero;
            });
        }
        if (direction == BlockType.Left)
        {
            map.DOMove(new Vector3(map.position.x + moveX, map.position.y), timePerAction).OnComplete(() =>
            {
                executing = false;
                map.transform.position = Vector3.zero;
            });
        }
        // A jump runs two chained half-length tweens: first sideways by moveX and down by moveY,
        // then sideways again and back up. For example, with moveX 1 and moveY 0.5 from the
        // origin, JumpRight goes to (-1,-0.5), then to (-2,0), then snaps to (0,0).
        if (direction == BlockType.JumpRight)
        {
            map.DOMove(new Vector3(map.position.x - moveX, map.position.y - moveY), timePerAction/2).OnComplete(() =>
            {
                // The second target is read from map.position when the first tween completes, so
                // the second leg continues from where the first one ended.
                map.DOMove(new Vector3(map.position.x - moveX, map.position.y + moveY), timePerAction / 2).OnComplete(() =>
                {
                    executing = false;
                    map.transform.position = Vector3.zero;
                });
            });
        }
        if (direction == BlockType.JumpLeft)
        {
            map.DOMove(new Vector3(map.position.x + moveX, map.position.y - moveY), timePerAction / 2).OnComplete(() =>
            {
                map.DOMove(new Vector3(map.position.x + moveX, map.position.y + moveY), timePerAction / 2).OnComplete(() =>
                {
                    executing = false;
                    map.transform.position = Vector3.zero;
                });
            });
        }
    }

    /// <summary>
    /// Repeats only the block right after the loop block at index, qtd-1 times, and the main loop
    /// supplies the last run. Only Start, movement and wait types are handled here, so a sound or
    /// touch block after a loop block runs just once, from the main loop.
    /// </summary>
    private IEnumerator RepeatAction(int qtd, int index)
    {
        // If the loop block is last in the list, or no Start block came before it, nothing
        // repeats, but isRepeating is still cleared below.
        if (canStart && programmingArea.blocks.Count > index + 1)
        {
            for (int i = 0; i < qtd - 1; i ++)
            {
                switch (programmingArea.blocks[index + 1].type)
                {
                    case BlockType.Start:
                        BlockStart();
                        break;
                    case BlockType.Up:
                        if (canStart)
                        {
                            BlockMove(BlockType.Up);
                            while (executing)
                            {
                                yield return new WaitForEndOfFrame();
                            }
                        }
                        break;
                    case BlockType.Down:
                        if (canStart)
                        {
                            BlockMove(BlockType.Down);
                            while (executing)
                            {
                                yield return new WaitForEndOfFrame();
                            }
                        }
                        break;
                    case BlockType.Right:
                        if (canStart)
                        {
                            BlockMove(BlockType.Right);
                            yield return new WaitForSeconds(timePerAction);
                        }
                        break;
                    case BlockType.Left:
                        if (canStart)
                        {
                            BlockMove(BlockType.Left);
                            yield return new WaitForSeconds(timePerAction);
                        }
                        break;
                    case BlockType.JumpRight:
                        if (canStart)
                        {
                            BlockMove(BlockType.JumpRight);
                            yield return new WaitForSeconds(timePerAction);
                        }
                        break;
                    case BlockType.JumpLeft:
                        if (canStart)
                        {
                            BlockMove(BlockType.JumpLeft);
                            yield return new WaitForSeconds(timePerAction);
                        }
                        break;
                    case BlockType.Wait1Sec:
                        if (canStart)
                        {
                            yield return new WaitForSeconds(1f);
                        }
                        break;
                    case BlockType.Wait3Sec:
                        if (canStart)
                        {
                            yield return new WaitForSeconds(3f);
                        }
                        break;
                    case BlockType.Wait5Sec:
                        if (canStart)
                        {
                            yield return new WaitForSeconds(5f);
                        }
                        break;
                    case BlockType.Wait10Sec:
                        if (canStart)
                        {
                            yield return new WaitForSeconds(10f);
                        }
                        break;
                }
            }
        }

        // Must run on every path, because the main loop polls isRepeating and would keep waiting
        // while it stays true.
        isRepeating = false;

    }

    /// <summary>
    /// Releases a waiting OneTouch block. A touch with no block waiting only leaves the flag set,
    /// and the next OneTouch block clears it before it waits.
    /// </summary>
    public void SimpleTouch()
    {
        touch = true;
    }

    /// <summary>
    /// Releases a waiting DoubleTouch block in the same way, through the doubleTouch flag.
    /// </summary>
    public void DoubleTouch()
    {
        doubleTouch = true;
    }

    //=================================================================================================================
}
