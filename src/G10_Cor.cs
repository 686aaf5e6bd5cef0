/*
 * Relays clicks on one colour tile to G10_GameManager. A single click speaks the tile's name and
 * holds back sequence playback, a double click submits cor as the player's guess, and whenEndAudio
 * lets playback resume.
 */
using UnityEngine;

public class G10_Cor : QuadranteItems
{
    public Colors cor;

    private DoubleClick doubleClick;
    private AudioSource audioSource;

    private G10_GameManager gameManager;

    private void Start()
    {
        gameManager = FindObjectOfType<G10_GameManager>();

        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() =>
        {
            PlayQuadranteName();
        });
        doubleClick.onDoubleClick.AddListener(() => { gameManager.RegisterColor(cor); });
        doubleClick.onSimpleClick.AddListener(() => { gameManager.CanPlayAudio(false); });

        whenEndAudio.AddListener(() => { gameManager.CanPlayAudio(true); });

        audioSource = GetComponent<AudioSource>();
    }
}
