using System;
using UnityEngine;

[Serializable]
public class onClick_pauseContinue : MonoBehaviour
{
	private GameObject gui;
	private GameObject person;
	
	public virtual void Start()
	{
		this.person = GameObject.Find("Person");
	}

	public virtual void Update()
	{
	}

	/// <summary>
	/// Resumes from pause: restores time, moves the GUI back to y = 0 and lets the person move.
	/// </summary>
	public virtual void touch()
	{
		Time.timeScale = 1;
		Vector3 tempPos = GameObject.Find("GUI").transform.position;
		tempPos.y = 0;
		GameObject.Find("GUI").transform.position = tempPos;
		this.person.SendMessage("setFlagPersonCanMove", true);
		// Destroys the whole pause panel, this button included, so it must be a child of that
		// panel.
		UnityEngine.Object.Destroy(this.transform.parent.gameObject);
	}
}
