/*
 * An empty component with no fields or methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class G3_Slot : MonoBehaviour
{

}
