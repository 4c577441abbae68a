/*
 * Moves an object back and forth along y, or along x when flagMoveHorizontally is set, between its
 * starting position and that position plus amplitude. Start records the endpoints, move or
 * moveHorizontally runs two legs through moveObject, and checkMoveAgain starts a fresh cycle.
 * DoNotMove cuts a leg short within a frame, and once a cycle ends under it nothing restarts the
 * motion.
 */
using System;
using System.Collections;
[Serializable]
public class _moveUpDown : UnityEngine.MonoBehaviour
{
	public float amplitude;
	/// <summary>
	/// Passed to moveObject as the duration in seconds of each leg, so a larger value moves slower.
	/// </summary>
	public float speed;
	public bool flagMoveHorizontally;
	public bool DoNotMove;
	private float topPOS;
	private float bottomPOS;
	private float leftPOS;
	private float rightPOS;
	public _moveUpDown ()
	{
		amplitude = 2;
		speed = 5;
	}
	public virtual IEnumerator Start ()
	{
		// Waiting one frame means the base position is read after the first frame rather than at
		// spawn.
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
		// Example: time 5 gives rate 0.2, so i reaches 1 after about 5 seconds of frames; Lerp
		// clamps any i above 1 to endPos.
		float rate = 1 / time;
		while (!(i >= 1) && !DoNotMove) {
			i += UnityEngine.Time.deltaTime * rate;
			thisTransform.position = UnityEngine.Vector3.Lerp (startPos, endPos, i);
			yield return null;
		}
	}
}
