/*
 * Builds a test scene in Awake (a cylinder target, a ground plane and a fixed camera) and, in
 * Update, moves this object toward the target at speed units per second.
 */
using TMPro;
using UnityEngine;

public class Script_Test : MonoBehaviour
{
    public float speed = 1;
    private Transform target;

    void Awake()
    {
        transform.position = Vector3.zero;

        GameObject targetObject = GameObject.CreatePrimitive(PrimitiveType.Cylinder);
        targetObject.transform.localScale = new Vector3(0.15f, 1, 0.15f);
        target = targetObject.transform;
        target.transform.position = new Vector3(0.8f, 0, 0.8f);

        Camera.main.transform.position = new Vector3(0.85f, 1, -3);
        Camera.main.transform.localEulerAngles = new Vector3(15, -20, -0.5f);

        GameObject plane = GameObject.CreatePrimitive(PrimitiveType.Plane);
        plane.transform.position = new Vector3(0, -1, 0);

        
    }

    void Update()
    {
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);

        if (Vector3.Distance(transform.position, target.position) < 0.001f)
        {
            // Mirrors the target through the origin, from (0.8,0,0.8) to (-0.8,0,-0.8), so the
            // object shuttles back and forth along that diagonal.
            target.position *= -1;
        }

        
    }
   

    

}
