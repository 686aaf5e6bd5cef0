/*
 * Drives the runner through a CharacterController. Gravity adds to direction every frame. When
 * grounded, direction resets to a small downward push, and J or a left click turns it into an
 * upward jump. Touching an Obstacle-tagged trigger ends the game.
 */
using UnityEngine;

public class G12_Player : MonoBehaviour
{
    public float gravity = 19.62f;
    public float jumpForce = 8f;

    private CharacterController controller;
    private Vector3 direction;

    private void Awake()
    {
        controller = GetComponent<CharacterController>();
    }

    private void OnEnable()
    {
        direction = Vector3.zero;
    }

    private void Update() 
    {
        direction += Vector3.down * gravity * Time.deltaTime;

        if (controller.isGrounded)
        {
            // A small downward move keeps the controller touching the ground, so isGrounded stays
            // true on the next frame.
            direction = Vector3.down;

            if (Input.GetKey(KeyCode.J) || Input.GetMouseButtonDown(0))
            {
                direction = Vector3.up * jumpForce;
            }
        }

        controller.Move(direction * Time.deltaTime);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Obstacle"))
        {
            G12_GameManager.Instance.GameOver();
        }
    }
}
