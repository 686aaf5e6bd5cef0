using UnityEngine;

/// <summary>
/// Marker component: its presence is what DD_PlaceObject looks for on overlapping colliders.
/// </summary>
public class DD_PlacePoint : MonoBehaviour
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
