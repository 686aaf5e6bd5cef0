/*
 * Handles an item the player sorts into a category slot, either by dragging or by keys. On drop,
 * an overlapping G2_Slot of the same category raises onCorrectPosition and destroys the item; a
 * wrong slot or no overlap puts it back at a fixed start point. Keys Q, W and E try Robot,
 * MechanicalPiece or Eletronic, play spoken audio and then reach the same outcome.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class G2_Item : QuadranteItems
{
    public Category category;
    public UnityEvent onCorrectPosition;

    Vector3 startPosition;

    DragAndDrop dragAndDrop;
    DoubleClick doubleClick;
    AudioSource audioSource;

    private void Start()
    {
        dragAndDrop = GetComponent<DragAndDrop>();
        dragAndDrop.onDrop.AddListener(() => CheckCategory());

        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());

        audioSource = GetComponent<AudioSource>();

        // This is a fixed point, not the spawn position, so a rejected item lands here wherever it
        // came from.
        startPosition = new Vector3(0, -2.5f);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Q))
        {
            StartCoroutine(CheckCategoryHybrid(Category.Robot));
        }
        if (Input.GetKeyDown(KeyCode.W))
        {
            StartCoroutine(CheckCategoryHybrid(Category.MechanicalPiece));
        }
        if (Input.GetKeyDown(KeyCode.E))
        {
            StartCoroutine(CheckCategoryHybrid(Category.Eletronic));
        }
    }

    private void CheckCategory()
    {
        if (dragAndDrop.OverlapObject != null)
        {
            if (dragAndDrop.OverlapObject.TryGetComponent(out G2_Slot slot))
            {
                if (slot.category == category)
                {
                    // onCorrectPosition is raised before the destroy, so listeners such as the
                    // spawner's score run while the item still exists.
                    onCorrectPosition?.Invoke();
                    DestroyImmediate(gameObject);
                }
                else
                {
                    transform.position = startPosition;
                }
            }
        }
        else
        {
            transform.position = startPosition;
        }
    }

    IEnumerator CheckCategoryHybrid(Category category)
    {
        audioSource.clip = Resources.Load("Sounds/SFX_Click") as AudioClip;
        audioSource.Play();
        // Each wait lasts the loaded clip's length, so the clips play one after another.
        yield return new WaitForSeconds(audioSource.clip.length);
        // The clip name is built from the enum name; for example, Category.Robot loads
        // Sounds/Game2/TentandoPosicionarRobot.
        audioSource.clip = Resources.Load("Sounds/Game2/TentandoPosicionar" + category.ToString()) as AudioClip;
        audioSource.Play();
        yield return new WaitForSeconds(audioSource.clip.length);

        if (category == this.category)
        {
            audioSource.clip = Resources.Load("Sounds/VoceAcertou") as AudioClip;
            audioSource.Play();
            yield return new WaitForSeconds(audioSource.clip.length);
            onCorrectPosition?.Invoke();
            DestroyImmediate(gameObject);
        }
        else
        {
            audioSource.clip = Resources.Load("Sounds/VoceErrou") as AudioClip;
            audioSource.Play();
            transform.position = startPosition;
        }
    }
}
