/*
 * Moves a CharacterController along its local x axis, with jumping and gravity. The static
 * horizontal and jump fields are its input, and jump is cleared once it is used.
 */
using UnityEngine;

public class CharacterMovement : MonoBehaviour {
	
	public float speed = 1;
	public float jumpSpeed = 8;
	public float gravity = 20;
	public static float horizontal;
	public static bool jump;
	private Vector3 moveDirection = Vector3.zero;
	
	void Update() {
		CharacterController controller = GetComponent<CharacterController>();
		if (controller.isGrounded) {
			moveDirection = new Vector3(horizontal, 0, 0);
			moveDirection = transform.TransformDirection(moveDirection);
			moveDirection *= speed;
			
			if (jump) {
			moveDirection.y = jumpSpeed;
				jump = false;
			}
		}
		// Gravity is applied every frame, grounded or not. For example, with gravity 20 at 60
		// frames per second, y drops by about 0.33 each frame.
		moveDirection.y -= gravity * Time.deltaTime;
		controller.Move(moveDirection * Time.deltaTime);
	}
}
