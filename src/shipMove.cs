/*
 * Steers a physics-driven ship from touch input. Update reads the first touch, sets turn and trail
 * flags by the screen half it is on, and sends trail starts and stops to scene objects found by
 * name. FixedUpdate pushes the rigidbody forward and turns it from those flags.
 * setFlagAllowControl gates thrust, turning and trail starts, and speedChange raises thrust for a
 * while.
 */
using UnityEngine;
using System.Collections;
using System;

[Serializable]
public class shipMove : MonoBehaviour {
	public float speed = 5;
	public float rotationSpeed = 50;
	public GameObject kinoramkaBottom;
	
	/// <summary>
	/// While false, FixedUpdate adds no thrust or turn and emitTrail sends nothing, though Update
	/// still changes the flags.
	/// </summary>
	private bool flagAllowControl = true;
	private bool flagRotateCW; // Clock-Wise
	private bool flagRotateCCW; // Counter-Clock-Wise
	/// <summary>
	/// flagTrailEmitted means a trail start was already sent for this press, so repeated Moved
	/// frames don't resend it; Ended or Canceled clears it.
	/// </summary>
	private bool flagEmitLeftTrail, flagEmitRightTrail, flagTrailEmitted;
	private float kinoramkaScreenHeight = 0.1f;
	
	bool flagButtonFAST_available = true;
	/// <summary>
	/// Touches are split at scrWidth/2, so on a 1080-pixel-wide screen an x below 540 counts as
	/// left.
	/// </summary>
	public float scrWidth;
	public float scrHeight;
	
	//-------------------------------------------
	IEnumerator  Start () {
		scrWidth = Screen.width;
		scrHeight = Screen.height;
				
		// Waiting one frame delays reading kinoramkaBottom's position until after the first
		// frame's updates.
		yield return null;
		kinoramkaScreenHeight = kinoramkaBottom.transform.position.y;
	}
	//-------------------------------------------
	
	//-------------------------------------------
	void FixedUpdate () {
		if (!flagAllowControl) return;
		// Thrust acts along the ship's own up axis, so it pushes in whatever direction the ship
		// faces.
		rigidbody.AddRelativeForce(Vector3.up * speed);
		
		if (flagRotateCW || flagRotateCCW) {
			float turnFactor = 1.5f; // turnFactor - rotationSpeed для поворота корабля
			// After a drag from the left half to the right both flags are set, and then clockwise
			// wins. In FixedUpdate deltaTime is the fixed step, so with rotationSpeed 50 and a
			// 0.02 s step each step turns 1.5 degrees.
			if (flagRotateCW) turnFactor = -turnFactor;
			transform.Rotate (0, 0, Time.deltaTime*rotationSpeed*turnFactor);
		}
	}
	//-------------------------------------------
	
	//-------------------------------------------
	void Update() {		
		
		// Only the first touch is read; with three or more fingers down nothing is handled and the
		// flags keep their values.
		if (Input.touchCount > 0 && Input.touchCount < 3)
		 {
		
		if (Input.GetTouch(0).phase == TouchPhase.Began) {
			if (Input.GetTouch(0).position.x < scrWidth/2) {
				flagRotateCCW = true;
				flagEmitRightTrail = false;
				flagEmitLeftTrail = true;
				if (!flagTrailEmitted) emitTrail ();
				flagTrailEmitted = true;
			}
			if (Input.GetTouch(0).position.x >= scrWidth/2) {
				flagRotateCW = true;
				flagEmitRightTrail = true;
				flagEmitLeftTrail = false;
				if (!flagTrailEmitted) emitTrail ();
				flagTrailEmitted = true;
			}
		}
		
		if (Input.GetTouch(0).phase == TouchPhase.Moved) {
			if (Input.GetTouch(0).position.x < scrWidth/2) {
				flagRotateCCW = true;
				flagEmitRightTrail = false;
				flagEmitLeftTrail = true;
				if (!flagTrailEmitted) emitTrail ();
				flagTrailEmitted = true;
			}
			if (Input.GetTouch(0).position.x >= scrWidth/2) {
				flagRotateCW = true;
				flagEmitRightTrail = true;
				flagEmitLeftTrail = false;
				if (!flagTrailEmitted) emitTrail ();
				flagTrailEmitted = true;
			}
		}
		
		if (Input.GetTouch(0).phase == TouchPhase.Ended) {
			// A side's turn and trail stop if the finger lifts on that side or that turn is still
			// on, so a drag across the middle stops both.
			if (Input.GetTouch(0).position.x < scrWidth/2 || flagRotateCCW) {
				flagTrailEmitted = false;
				flagRotateCCW = false;
				stopRotation (false);
				stopTrail ("right");
			}
			if (Input.GetTouch(0).position.x >= scrWidth/2 || flagRotateCW) {
				flagTrailEmitted = false;
				flagRotateCW = false;
				stopRotation (true);
				stopTrail ("left");
			}
		}
		
		// A cancelled touch is handled like a lift, so turning and trails don't stay on when the
		// system drops the touch.
		if (Input.GetTouch(0).phase == TouchPhase.Canceled) {
			if (Input.GetTouch(0).position.x < scrWidth/2 || flagRotateCCW) {
				flagTrailEmitted = false;
				flagRotateCCW = false;
				stopRotation (false);
				stopTrail ("right");
			}
			if (Input.GetTouch(0).position.x >= scrWidth/2 || flagRotateCW) {
				flagTrailEmitted = false;
				flagRotateCW = false;
				stopRotation (true);
				stopTrail ("left");
			}
		}
		
		
		} // if touches
		
	}
	//-------------------------------------------
	
	//-------------------------------------------
	public void stopRotation (bool argCW) {
	}
	//-------------------------------------------
	
	//-------------------------------------------
	public void setFlagAllowControl (bool argYesNo) {
		if (argYesNo) flagAllowControl = true; else flagAllowControl = false;
	}
	//-------------------------------------------
	
	//-------------------------------------------
	public void emitTrail () {
		if (!flagAllowControl) return;
		if (flagEmitLeftTrail) GameObject.Find ("Trail_Right").SendMessage("emitTrail");
		else if (flagEmitRightTrail) GameObject.Find ("Trail_Left").SendMessage("emitTrail");
		}
	//-------------------------------------------
	
	//-------------------------------------------
	public void stopTrail (string leftOrRight) {
		if (leftOrRight == "right") {
			GameObject.Find ("Trail_Right").SendMessage("stopTrail");} 
		else if (leftOrRight == "left") {
			GameObject.Find ("Trail_Left").SendMessage("stopTrail");}
		}
	//-------------------------------------------
	
	//-------------------------------------------
	public IEnumerator speedChange (float myTime) {
		float speedOld = speed;
		speed *= 3;
		yield return new WaitForSeconds(myTime);
		speed = speedOld;
		}
	//-------------------------------------------
	
}
