/*
 * Turns presses on the left, right and jump buttons into CharacterMovement input on every frame.
 */
using UnityEngine;

public class TouchControls : MonoBehaviour {

	public GUITexture btn_Left, btn_Right, btn_Jump;

	void Update () {

		// Cleared each frame, so letting go stops the shark; if both sides are pressed, the right
		// side wins, since it is checked last.
		CharacterMovement.horizontal = 0;
		if(Input.GetMouseButton (0)){

			if(btn_Left.GetScreenRect().Contains(Input.mousePosition)){
				CharacterMovement.horizontal = -1;
			}

			if(btn_Right.GetScreenRect().Contains(Input.mousePosition)){
				CharacterMovement.horizontal = 1;
			}

			if(btn_Jump.GetScreenRect().Contains(Input.mousePosition)){
				CharacterMovement.jump = true;
			}
		}
	}

	void OnDisable () {
		// Clears the input when the controls are switched off, so the shark does not keep moving.
		CharacterMovement.horizontal = 0;
	}
}
