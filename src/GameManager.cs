/*
 * Plays clickSFX on every left mouse press, stopping whatever this AudioSource was playing first
 * so quick clicks restart the sound.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
    [SerializeField] private AudioClip clickSFX;

    private AudioSource audioSource;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    private void Update()
    {
        if(Input.GetMouseButtonDown(0))
        {
            audioSource.Stop();
            audioSource.clip = clickSFX;
            audioSource.Play();
        }
    }
}
