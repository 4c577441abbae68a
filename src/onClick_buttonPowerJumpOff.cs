/*
 * Each touch sends "stabilize" to the object named "Person", which is looked up once in Start.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonPowerJumpOff : MonoBehaviour
{
	private GameObject person;

	public virtual void Start()
	{
		person = GameObject.Find("Person");
	}

	public virtual void Update()
	{

	}
	
	public virtual void touch()
	{
		person.SendMessage("stabilize");
	}
}
