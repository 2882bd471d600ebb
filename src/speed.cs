/*
 * Drives a CharacterController each physics step: forward and back from the Vertical axis, rebuilt
 * only while grounded, yaw from mouse X, plus accumulated downward speed.
 */
using UnityEngine;

public class speed : MonoBehaviour
{
    public int moveSpeed = 6;
    public int gravity = 20;

    private Vector3 moveDirection = Vector3.zero;

    void FixedUpdate()
    {
        CharacterController controller = GetComponent<CharacterController>();
        if (controller.isGrounded)
        {
            moveDirection = new Vector3(0, 0, Input.GetAxis("Vertical"));
            moveDirection = transform.TransformDirection(moveDirection);
            moveDirection *= moveSpeed;
                       
        }

        float rotation = Input.GetAxis("Mouse X") * 200 * Time.deltaTime;
        controller.transform.Rotate(0, rotation, 0);

        moveDirection.y -= gravity * Time.deltaTime;
        // SimpleMove takes a per-second velocity, so no step-time scaling is applied here.
        controller.SimpleMove(moveDirection);

    }
            

    
}
