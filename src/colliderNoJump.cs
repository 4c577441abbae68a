/*
 * When an object named "Person" collides with this one, sends "die" to the assigned person object.
 */
using System;
using UnityEngine;

[Serializable]
public class colliderNoJump : MonoBehaviour
{
	public GameObject person;

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void OnCollisionEnter(Collision collision)
	{
		string name = collision.gameObject.name;
		// Exact, case-sensitive name match, so an instance named "Person(Clone)" does not trigger
		// it.
		if (name == "Person")
		{
			print("colliderNoJump.js");
			person.SendMessage("die");
		}
	}
}
