/*
 * Moves the camera with a target each frame at an offset, easing the horizontal offset toward +1.5
 * or -1.5 depending on which way the target moved since the previous frame. Other coroutines
 * animate the z depth in and out, guarded by a nesting counter. zoomManage swings the camera to a
 * fixed wide view in slow motion and back again, with following paused meanwhile.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class cameraFollow : MonoBehaviour
{

	public Transform target;
	public float xShift;
	public float yShift;
	private float shiftRightLeft;
	private float shiftTime;
	/// <summary>
	/// Counts nested moveCameraIN calls. Only the step from 0 to 1 animates a zoom in, only the
	/// return to 0 animates a zoom out, and the count never drops below zero.
	/// </summary>
	private int cameraInOutCounter;
	private bool flagIsZooming;
	private bool flagIsZoomingOut;
	private bool flagIsZoomingIn;
	private bool flagIsShiftingRight;
	private bool flagIsShiftingLeft;
	private bool flagDoNotFollow;
	private float newPosX;
	private float oldPosX;

	public cameraFollow ()
	{
		shiftRightLeft = 1.5f;
		shiftTime = 5;
	}

	public virtual void Start ()
	{
	}

	public virtual void Update ()
	{
		if (flagDoNotFollow) {
			return;
		}
		newPosX = target.position.x;
		// A new moveCameraRight starts on every rightward frame but exits at once while one is
		// already running. Clearing the left flag stops a running left shift on its next step.
		if (newPosX > oldPosX) {
			StartCoroutine (moveCameraRight ());
			flagIsShiftingLeft = false;
		}
		
		if (newPosX < oldPosX) {
			StartCoroutine (moveCameraLeft ());
			flagIsShiftingRight = false;
		}
		
		var camPos = transform.position;
		camPos.x = target.position.x + xShift;
		camPos.y = target.position.y + yShift;
		transform.position = camPos;
		oldPosX = target.position.x;
	}

	public virtual IEnumerator moveCameraRight ()
	{
		if (flagIsShiftingRight) {
			yield break;
		}
		flagIsShiftingRight = true;
		
		var i = 0.0f;
		var time = shiftTime;
		// With shiftTime 5, i reaches 1 after five seconds of scaled time, so xShift eases from
		// its current value to 1.5.
		var rate = 1.0f / time;
		
		var startPos = xShift;
		var endPos = shiftRightLeft;
		
		while (i < 1.0f && flagIsShiftingRight) {
			i += Time.deltaTime * rate;
			// Mathf.Lerp clamps i, so overshooting 1 on the last frame still lands on endPos.
			xShift = Mathf.Lerp (startPos, endPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator moveCameraLeft ()
	{
		if (flagIsShiftingLeft) {
			yield break;
		}
		flagIsShiftingLeft = true;
		
		var i = 0.0f;
		var time = shiftTime;
		var rate = 1.0f / time;
		
		var startPos = xShift;
		var endPos = -shiftRightLeft;
		
		while (i < 1.0f && flagIsShiftingLeft) {
			i += Time.deltaTime * rate;
			xShift = Mathf.Lerp (startPos, endPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator moveCameraIN (float z)
	{
		cameraInOutCounter += 1;
		
		if (cameraInOutCounter == 1) {
			var i = 0.0f;
			var time = 3.0f;
			var rate = 1.0f / time;
			
			var startPos = z;
			var endPos = -300.0f;
			
			while (i < 1.0f) {
				flagIsZooming = true;
				i += Time.deltaTime * rate;
				var camPos = transform.position;
				camPos.z = Mathf.Lerp (startPos, endPos, i);
				transform.position = camPos;
				yield return null;
			}
			flagIsZooming = false;
		}
	}

	public virtual IEnumerator moveCameraOUT (float z)
	{
		cameraInOutCounter -= 1;
		if (cameraInOutCounter < 0) {
			cameraInOutCounter = 0;
		}
		if (cameraInOutCounter == 0) {
			var i = 0.0f;
			var time = 1.0f;
			var rate = 1.0f / time;
			
			var startPos = z;
			var endPos = -600.0f;
			
			while (i < 1.0f) {
				flagIsZooming = true;
				i += Time.deltaTime * rate;
				var camPos = transform.position;
				camPos.z = Mathf.Lerp (startPos, endPos, i);
				transform.position = camPos;
				yield return null;
			}
			flagIsZooming = false;
		}
	}

	public virtual void zoomManage (bool zoomYes)
	{
		if (zoomYes) {
			StartCoroutine (moveCameraZoomOUT (new Vector3 (0.0f, 90.0f, -190.0f)));
		} else {
			StartCoroutine (moveCameraZoomIN ());
		}
	}

	public virtual IEnumerator moveCameraZoomOUT (Vector3 zoomOutPos)
	{
		flagDoNotFollow = true;
		flagIsZoomingIn = false;
		flagIsZoomingOut = true;
		// Slows game time to a fifth. Time.deltaTime shrinks to match, so the ×5 below keeps the
		// move at about 4.5 real seconds.
		Time.timeScale = 0.2f;
		yield return null;
		var i = 0.0f;
		var time = 4.5f;
		var rate = 1.0f / time;
		
		var currentPos = transform.position;
		
		while (i < 1.0f && flagIsZoomingOut) {
			i += Time.deltaTime * rate * 5;
			transform.position = Vector3.Lerp (currentPos, zoomOutPos, i);
			yield return null;
		}
	}

	public virtual IEnumerator moveCameraZoomIN ()
	{
		flagIsZoomingIn = true;
		// Clearing the zoom-out flag ends a running moveCameraZoomOUT on its next frame, and the
		// reverse holds for zoom-out.
		flagIsZoomingOut = false;
		yield return null;
		var i = 0.0f;
		var time = 1;
		var rate = 1.0f / time;
		
		var currentPos = transform.position;
		
		while (i < 1.0f && flagIsZoomingIn) {
			i += Time.deltaTime * rate * 5;
			// The destination is recomputed from the target every frame and ends at z -13.
			transform.position = Vector3.Lerp (currentPos, new Vector3 (target.position.x + xShift, target.position.y + yShift, -13.0f), i);
			yield return null;
		}
		// If a zoom-out started meanwhile, following stays off and time stays slowed.
		if (!flagIsZoomingOut) {
			flagDoNotFollow = false;
			Time.timeScale = 1.0f;
		}
	}

	/// <summary>
	/// Stops Update's tracking; only a completed moveCameraZoomIN with no zoom-out pending turns it
	/// back on.
	/// </summary>
	public virtual void setFlagDoNotFollow ()
	{
		flagDoNotFollow = true;
	}
}
