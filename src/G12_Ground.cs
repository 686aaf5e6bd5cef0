/*
 * Scrolls the ground texture at gameSpeed. Dividing by the x scale keeps the scroll in step with
 * world speed on a stretched mesh.
 */
using UnityEngine;

public class G12_Ground : MonoBehaviour
{
    private MeshRenderer meshRenderer;

    private void Awake()
    {
        meshRenderer = GetComponent<MeshRenderer>();
    }

    private void Update()
    {
        float speed = G12_GameManager.Instance.gameSpeed / transform.localScale.x;
        meshRenderer.material.mainTextureOffset += Vector2.right * speed * Time.deltaTime;
    }
}
