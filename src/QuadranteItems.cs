/*
 * Base class for items placed on quadrant slots. In Awake each item moves to a QuadranteSlot with
 * the same quadrante value. PlayQuadranteName plays a name clip loaded from Resources, then the
 * item's own sound, then raises whenEndAudio.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class QuadranteItems : MonoBehaviour
{
    public Quadrantes quadrante;
    public UnityEvent whenEndAudio;

    public bool canPlaySecondAudio = true;
    [SerializeField] protected AudioClip objectSound;

    private void Awake()
    {
        foreach(var item in FindObjectsOfType<QuadranteSlot>())
        {
            // If several slots match, the last one found wins; if none matches, the item keeps its
            // position.
            if(item.quadrante == quadrante)
            {
                transform.position = item.transform.position;
            }
        }
    }

    //=================================================================================================================

    protected void PlayQuadranteName()
    {
        StartCoroutine(CPlayQuadranteName());
    }
    protected virtual IEnumerator CPlayQuadranteName()
    {
        canPlaySecondAudio = true;

        if (!gameObject.TryGetComponent(out AudioSource audio))
        {
            gameObject.AddComponent<AudioSource>();
        }

        AudioSource audioS = GetComponent<AudioSource>();

        AudioClip clip = (AudioClip)Resources.Load("Sounds/Quadrantes/" + quadrante);

        yield return new WaitForSeconds(0.2f);

        // Stops every other playing source except those tagged BackgroundSound, and tells the
        // interrupted items to skip their second clip. Their coroutines still raise whenEndAudio
        // when their waits end.
        foreach(var item in FindObjectsOfType<AudioSource>())
        {
            if(!item.gameObject.CompareTag("BackgroundSound") && item.gameObject != audioS.gameObject)
            {
                item.Stop();
                if (item.gameObject.TryGetComponent(out QuadranteItems quad))
                {
                    quad.canPlaySecondAudio = false;
                }
            }
        }

        audioS.clip = clip;
        audioS.Play();

        yield return new WaitForSeconds(clip.length);
        
        if(objectSound != null && canPlaySecondAudio)
        {
            audioS.clip = objectSound;
            audioS.Play();

            yield return new WaitForSeconds(objectSound.length);

            whenEndAudio?.Invoke();
        }
        else
        {
            whenEndAudio?.Invoke();
        }
        

    }
}
