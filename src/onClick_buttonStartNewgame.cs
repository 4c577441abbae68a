/*
 * New-game button. With no earlier play it sends initiateNew straight to Managers; otherwise it
 * shows loading and opens the sDialogNewGame scene.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonStartNewgame : MonoBehaviour
{
	private GameObject managers;
	
	public virtual void Start()
	{
		this.managers = GameObject.Find("Managers");
	}

	public virtual void touch()
	{
		if (PlayerPrefs.GetString("AlreadyPlayed") != "yes")
		{
			this.managers.SendMessage("initiateNew");
		}
		else
		{
			GameObject.Find("Managers").SendMessage("loading");
			Application.LoadLevel("sDialogNewGame");
		}
	}
}
