using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Button that reads out its quadrant name on a single click.
/// </summary>
public class Quadrantes_Button : QuadranteItems
{
    private DoubleClick doubleClick;

    // Start is called before the first frame update
    void Start()
    {
        doubleClick = GetComponent<DoubleClick>();
        doubleClick.onSimpleClick.AddListener(() => PlayQuadranteName());
    }
}
