/*
 * Runs a colour memory game. Each round appends one random colour to colorLevel and plays the
 * whole sequence back. The player's double-clicked colours are then checked against it, first to
 * last. A wrong colour hides every tile and restarts with a fresh one-colour sequence, and a
 * complete correct answer adds another colour. canPlayAudio makes playback wait, and tiles set it
 * while their name audio plays.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G10_GameManager : MonoBehaviour
{
    /// <summary>
    /// Each entry is the tile count for a level, and it also caps the random colour index.
    /// StartLevel needs it no larger than colors.Count, and only indices 0 to 7 map to a colour in
    /// GenerateNewColor.
    /// </summary>
    [SerializeField] private int[] difficulty;
    [SerializeField] private List<G10_Cor> colors = new List<G10_Cor>();

    private int level;

    private AudioSource audioSource;
    [SerializeField] private List<AudioClip> colorsAudio = new List<AudioClip>();

    /// <summary>
    /// colorLevel is the sequence the player must repeat, and playerColor is what they have entered
    /// since the last colour was added.
    /// </summary>
    private List<Colors> colorLevel = new List<Colors>();
    private List<Colors> playerColor = new List<Colors>();

    private bool canPlayAudio = true;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();

        // level starts at 0, so the first difficulty entry sets up the game.
        StartLevel(difficulty[level]);
    }

    void StartLevel(int difficulty)
    {
        colorLevel.Clear();
        playerColor.Clear();

        // Shows the first difficulty tiles; for example, difficulty 4 activates colors[0] through
        // colors[3].
        for (int i = 0; i < difficulty; i++)
        {
            colors[i].gameObject.SetActive(true);
        }

        GenerateNewColor();
    }

    void GenerateNewColor()
    {
        // Input is cleared because the player must re-enter the whole sequence, now one colour
        // longer.
        playerColor.Clear();

        // Random.Range with ints excludes the upper bound, so difficulty 4 gives 0 to 3, which is
        // Vermelho, Azul, Verde or Amarelo.
        var color = Random.Range(0, difficulty[level]);

        switch (color)
        {
            case 0:
                colorLevel.Add(Colors.Vermelho);
                break;
            case 1:
                colorLevel.Add(Colors.Azul);
                break;            
            case 2:
                colorLevel.Add(Colors.Verde);
                break;            
            case 3:
                colorLevel.Add(Colors.Amarelo);
                break;            
            case 4:
                colorLevel.Add(Colors.Laranja);
                break;            
            case 5:
                colorLevel.Add(Colors.Marrom);
                break;            
            case 6:
                colorLevel.Add(Colors.Roxo);
                break;            
            case 7:
                colorLevel.Add(Colors.Preto);
                break;
        }

        StartCoroutine(PlayColorSequence());
    }

    public void CanPlayAudio(bool can)
    {
        canPlayAudio = can;
    }

    public void PlaySequence()
    {
        StartCoroutine(PlayColorSequence());
    }

    public IEnumerator PlayColorSequence()
    {
        // Polls every frame until a tile's name audio has ended and set canPlayAudio back to true.
        while(canPlayAudio == false)
        {
            yield return new WaitForEndOfFrame();
        }

        for (int k = 0; k < colorLevel.Count; k++)
        {
            // Finds a clip whose asset name equals the enum name, so Colors.Azul needs a clip
            // named "Azul". A colour with no matching clip plays nothing, and each clip checked
            // adds a frame's wait.
            for (int j = 0; j < colorsAudio.Count; j++)
            {
                if (colorsAudio[j].name == colorLevel[k].ToString())
                {
                    audioSource.clip = colorsAudio[j];
                    audioSource.Play();
                    yield return new WaitForSeconds(colorsAudio[j].length);
                }
                yield return new WaitForEndOfFrame();
            }
        }

        // Once the sequence has played, the next playback waits until a tile sets canPlayAudio
        // true again.
        canPlayAudio = false;
    }

    /// <summary>
    /// Checks the entered colours against the start of the sequence. For example, with sequence
    /// [Azul, Verde], input [Azul] waits for more, [Azul, Verde] adds a third colour, and [Verde]
    /// restarts the level.
    /// </summary>
    public void RegisterColor(Colors color)
    {
        playerColor.Add(color);

        bool check = true;

        for (int i = 0; i < playerColor.Count; i++)
        {
            if (playerColor[i] != colorLevel[i])
            {
                check = false;
                RestartLevel();
                break;
            }
        }

        if (check && playerColor.Count == colorLevel.Count)
        {
            GenerateNewColor();
            canPlayAudio = false;
        }
    }

    void RestartLevel()
    {
        // Every tile is hidden first so that StartLevel re-shows only the first difficulty ones.
        for (int i = 0; i < colors.Count; i++)
        {
            colors[i].gameObject.SetActive(false);
        }

        StartLevel(difficulty[level]);
    }
}
