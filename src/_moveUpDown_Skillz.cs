/*
 * Moves an object back and forth along y, or along x when flagMoveHorizontally is set, between its
 * start position and that position plus amplitude, with FixedUpdate holding speed at 5 or more.
 * Start records the endpoints after one frame, move or moveHorizontally runs two moveObject legs
 * and then starts the next cycle, and DoNotMove ends the motion.
 */
using System;
using System.Collections;
[Serializable]
public class _moveUpDown_Skillz : UnityEngine.MonoBehaviour
{
	public float amplitude;
	public float speed;
	public bool flagMoveHorizontally;
	public bool DoNotMove;
	private float topPOS;
	private float bottomPOS;
	private float leftPOS;
	private float rightPOS;
	public _moveUpDown_Skillz ()
	{
		amplitude = 2;
		speed = 5;
	}
	public virtual IEnumerator Start ()
	{
		yield return null;
		if (!flagMoveHorizontally) {
			bottomPOS = transform.position.y;
			topPOS = bottomPOS + amplitude;
			if (!DoNotMove)
				StartCoroutine_Auto (move ());
		} else {
			leftPOS = transform.position.x;
			rightPOS = leftPOS + amplitude;
			if (!DoNotMove)
				StartCoroutine_Auto (moveHorizontally ());
		}
	}
	public virtual void FixedUpdate ()
	{
		// Each fixed step takes 0.005 off and then raises anything below 5 back to 5: from 6 it
		// reaches 5 after 200 steps, and at 5 it stays 5.
		speed -= 0.005f;
		if (!(speed >= 5))
			speed = 5;
	}
	public virtual IEnumerator move ()
	{
		yield return StartCoroutine_Auto (moveObject (transform, transform.position, new UnityEngine.Vector3 (transform.position.x, topPOS, transform.position.z), speed));
		if (DoNotMove) { yield break; }
		yield return StartCoroutine_Auto (moveObject (transform, transform.position, new UnityEngine.Vector3 (transform.position.x, bottomPOS, transform.position.z), speed));
		checkMoveAgain ();
	}
	public virtual void checkMoveAgain ()
	{
		if (!DoNotMove)
			StartCoroutine_Auto (move ());
	}
	public virtual IEnumerator moveHorizontally ()
	{
		yield return StartCoroutine_Auto (moveObject (transform, transform.position, new UnityEngine.Vector3 (rightPOS, transform.position.y, transform.position.z), speed));
		if (DoNotMove) { yield break; }
		yield return StartCoroutine_Auto (moveObject (transform, transform.position, new UnityEngine.Vector3 (leftPOS, transform.position.y, transform.position.z), speed));
		checkMoveAgainHorizontally ();
	}
	public virtual void checkMoveAgainHorizontally ()
	{
		if (!DoNotMove)
			StartCoroutine_Auto (moveHorizontally ());
	}
	public virtual IEnumerator moveObject (UnityEngine.Transform thisTransform, UnityEngine.Vector3 startPos, UnityEngine.Vector3 endPos, float time)
	{
		float i = 0;
		// speed is the leg duration in seconds and is read when a leg begins, so a speed drifting
		// down shortens only later legs.
		float rate = 1 / time;
		while (!(i >= 1) && !DoNotMove) {
			i += UnityEngine.Time.deltaTime * rate;
			thisTransform.position = UnityEngine.Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}
	}
}
