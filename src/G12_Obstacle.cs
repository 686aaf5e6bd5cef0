/*
 * Moves an obstacle left at gameSpeed and beeps repeatedly while it is to the right of the player.
 * Beeps come faster as it gets closer. Past x = -10 it asks the spawner for the next obstacle and
 * destroys itself.
 */
using UnityEngine;
using System.Collections;

public class G12_Obstacle : MonoBehaviour
{
    [SerializeField] private AudioClip proximityClip;
    private AudioSource audioSource;

    [SerializeField] private float rangeToRepeatBeep = 10;
    public bool canPlay = true;

    private float timetoPlayBeep = 0;
    private Transform player;

    public G12_Spawner spawner; 

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
        audioSource.clip = proximityClip;

        player = FindObjectOfType<G12_Player>().transform;
        spawner = FindObjectOfType<G12_Spawner>();

        // The first beep waits timetoPlayBeep, which is still 0 until Update sets it.
        StartCoroutine(PlaySound());
    }

    private IEnumerator PlaySound()
    {
        audioSource.Play();
        yield return new WaitForSeconds(timetoPlayBeep);

        // Rescheduling stops once the obstacle passes the player's x or canPlay is false.
        if(this.transform.position.x > player.position.x && canPlay)
        {
            StartCoroutine(PlaySound());
        }
    }

    private void Update()
    {
        transform.position += Vector3.left * G12_GameManager.Instance.gameSpeed * Time.deltaTime;

        if(transform.position.x > player.position.x)
        {
            // The gap between beeps is distance divided by rangeToRepeatBeep; for example, 20
            // units with range 10 gives 2 seconds.
            timetoPlayBeep = Vector3.Distance(transform.position, player.position) / rangeToRepeatBeep;
        }

        if(transform.position.x < -10)
        {
            spawner.Spawn();
            DestroyImmediate(gameObject);
        }
    }
}
