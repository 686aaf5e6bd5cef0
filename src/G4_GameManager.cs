/*
 * Lets the player build a robot from four sprite slots and checks the chosen combination against
 * the current level. Each slot cycles through its own list of sprites. Each Next/Previous pair
 * changes one index and shows the sprite at it. ConfirmRobot compares all four indices with the
 * level's expected values and, on a full match, advances currentLevel and calls UpdateLevel to
 * show the next announcement.
 */
using System.Collections.Generic;
using TMPro;
using UnityEngine;

public class G4_GameManager : MonoBehaviour
{
    [SerializeField] private SpriteRenderer headImage;
    [SerializeField] private SpriteRenderer armsImage;
    [SerializeField] private SpriteRenderer legImage;
    [SerializeField] private SpriteRenderer attatchImage;

    /// <summary>
    /// Indices into the matching part lists. They start at 0, and ConfirmRobot compares these
    /// numbers rather than the sprites shown.
    /// </summary>
    private int indexHead;
    private int indexArm;
    private int indexLeg;
    private int indexAttatch;

    [SerializeField] private List<Sprite> headParts = new List<Sprite>();
    [SerializeField] private List<Sprite> armsParts = new List<Sprite>();
    [SerializeField] private List<Sprite> legParts = new List<Sprite>();
    [SerializeField] private List<Sprite> attatchParts = new List<Sprite>();

    public List<G4_Levels> levels;
    /// <summary>
    /// Index into levels; once it reaches levels.Count, no further level is checked or announced.
    /// </summary>
    private int currentLevel;
    [Header("Level Settings")]
    [SerializeField] private TextMeshProUGUI announcedText;
    private void Start()
    {
        UpdateLevel();
    }

    #region Head Parts

    public void NextHead()
    {
        // The index wraps: with three head sprites, index 2 becomes 3 and resets to 0. Each part
        // list must be non-empty, or the lookup below fails.
        indexHead++;
        if (indexHead >= headParts.Count) indexHead = 0;
        headImage.sprite = headParts[indexHead];
    }
    public void PreviousHead()
    {
        // Wraps the other way: index 0 becomes -1 and is set to Count - 1, the last sprite.
        indexHead--;
        if (indexHead < 0) indexHead = headParts.Count - 1;
        headImage.sprite = headParts[indexHead];
    }
    #endregion
    #region Arms Parts
    public void NextArm()
    {
        indexArm++;
        if (indexArm >= armsParts.Count) indexArm = 0;
        armsImage.sprite = armsParts[indexArm];
    }
    public void PreviousArm()
    {
        indexArm--;
        if (indexArm < 0) indexArm = armsParts.Count - 1;
        armsImage.sprite = armsParts[indexArm];
    }
    #endregion
    #region Leg Parts
    public void NextLeg()
    {
        indexLeg++;
        if (indexLeg >= legParts.Count) indexLeg = 0;
        legImage.sprite = legParts[indexLeg];
    }
    public void PreviousLeg()
    {
        indexLeg--;
        if (indexLeg < 0) indexLeg = legParts.Count - 1;
        legImage.sprite = legParts[indexLeg];
    }
    #endregion
    #region Attatch Parts
    public void NextAttatch()
    {
        indexAttatch++;
        if (indexAttatch >= attatchParts.Count) indexAttatch = 0;
        attatchImage.sprite = attatchParts[indexAttatch];
    }
    public void PreviousAttatch()
    {
        indexAttatch--;
        if (indexAttatch < 0) indexAttatch = attatchParts.Count - 1;
        attatchImage.sprite = attatchParts[indexAttatch];
    }
    #endregion

    #region Validate Robot
    public void ConfirmRobot()
    {
        // The bounds test comes first, so levels[currentLevel] is never read past the last level.
        // A mismatch in any of the four parts leaves the level unchanged.
        if (currentLevel < levels.Count && levels[currentLevel].correctAttatch == indexAttatch && levels[currentLevel].correctHead == indexHead && levels[currentLevel].correctArms == indexArm && levels[currentLevel].correctLegs == indexLeg)
        {
            currentLevel++;
            UpdateLevel();
        }
    }
    #endregion

    #region Controller Levels
    private void UpdateLevel()
    {
        if (currentLevel < levels.Count)
        {
            announcedText.text = levels[currentLevel].announced;

            return;
        }

        // Past the last level, only a log message is written and the previous announcement stays
        // on screen.
        Debug.Log("Acabu as fases");
    }
    #endregion
}
