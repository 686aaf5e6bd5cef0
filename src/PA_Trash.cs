using UnityEngine;

/// <summary>
/// Item that only reads out its quadrant name when clicked.
/// </summary>
public class PA_Trash : QuadranteItems
{
    private DoubleClick doubleClick;

    // Start is called before the first frame update
    void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
