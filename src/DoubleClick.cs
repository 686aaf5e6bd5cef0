/*
 * Tells single clicks from double clicks on this object's collider. The first click fires
 * onSimpleClick at once and opens a 0.5 second window, and a second click inside that window fires
 * onDoubleClick.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DoubleClick : MonoBehaviour
{
    public UnityEvent onSimpleClick;
    public UnityEvent onDoubleClick;

    float timeBetweenLeftClick = 0.5f;
    float firstClickTime = 0;
    bool isTimeCheckAllowed = true;

    int clickNum = 0;

    private void OnMouseDown()
    {
        clickNum++;

        if (clickNum == 1 && isTimeCheckAllowed)
        {
            firstClickTime = Time.time;
            StartCoroutine(DetectDoubleClick());
        }

    }

    IEnumerator DetectDoubleClick()
    {
        onSimpleClick?.Invoke();
        isTimeCheckAllowed = false;
        while (Time.time < firstClickTime + timeBetweenLeftClick)
        {
            if(clickNum == 2)
            {
                onDoubleClick?.Invoke();
                break;
            }
            yield return new WaitForEndOfFrame();
        }
        // Closing the window resets the count, so the next click starts a new pair.
        clickNum = 0;
        isTimeCheckAllowed = true;
    }
}
