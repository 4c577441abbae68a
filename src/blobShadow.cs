/*
 * Keeps a shadow under the object named Person each frame, copying its z rotation and sliding left
 * as Person tilts. The shadow's starting position, lowered by 1 on y, becomes its fixed offset
 * from Person.
 */
using UnityEngine;
using System;

[Serializable]
public class blobShadow : MonoBehaviour
{

	private Transform person;
	private float xShift;
	private float yShift;
	private float zShift;
	private float myDelta;

	public virtual void Start ()
	{
		person = GameObject.Find ("Person").transform;
		xShift = transform.position.x;
		yShift = transform.position.y - 1.0f;
		zShift = transform.position.z;
	}

	public virtual void Update ()
	{
		var myZ = person.localEulerAngles.z;
		var angles = transform.localEulerAngles;
		angles.z = myZ;
		transform.localEulerAngles = angles;
		if (myZ >= 270) {
			// Example: z 300 gives (360 - 300) * 0.004 = 0.24 shift left; z 30 gives 30 * 0.00133
			// ≈ 0.04.
			myDelta = (360 - myZ) * 0.004f;
		} else {
			if (myDelta < 270) {
				myDelta = (myZ) * 0.00133f;
			}
		}
		
		transform.position = new Vector3 (person.position.x + xShift - myDelta, person.position.y + yShift, person.position.z + zShift);
	}

	public virtual void setDeltaToZero ()
	{
	}
}
