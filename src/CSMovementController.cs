/*
 * Moves the object with its CharacterController each physics step: while grounded, input sets a
 * horizontal velocity along local axes, and gravity always accumulates downward, so the last
 * ground velocity carries on while airborne.
 */
using System;
using UnityEngine;

[Serializable]
[RequireComponent(typeof(CharacterController))]
public class CSMovementController : MonoBehaviour
{
	public float speed = 6;
	public float jumpSpeed = 8;
	public float gravity = 20;
	private Vector3 moveDirection = Vector3.zero;
	private bool grounded = true;
	
	public void FixedUpdate()
	{	
    	if (grounded) {
        	moveDirection = new Vector3(Input.GetAxis ("Horizontal"), 0, Input.GetAxis ("Vertical"));
			moveDirection = transform.TransformDirection(moveDirection);
        	moveDirection *= speed;
        }

    	moveDirection.y -= gravity * Time.deltaTime;
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));

        CollisionFlags flags = controller.Move (moveDirection * Time.deltaTime);
        // Grounded only when the last move hit something below; this feeds the input check in the
        // next step.
        grounded = ((flags & CollisionFlags.Below) != 0);
	}
}
