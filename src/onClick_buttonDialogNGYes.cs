/*
 * Forwards each touch as "newGameButton" to the "Managers" object, which Start finds once.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonDialogNGYes : MonoBehaviour
{
	private GameObject managers;

	public virtual void Start()
	{
		managers = GameObject.Find("Managers");
	}
	
	public virtual void touch()
	{
		managers.SendMessage("newGameButton");
	}
}
