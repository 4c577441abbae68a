/*
 * Level launcher. Touch shows loading through Managers and opens the scene named lvlName, or,
 * while lvlName keeps its default, the scene s followed by lvlNum. setUnavailable(true) makes
 * touch do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_loadLevel : MonoBehaviour
{
	public int lvlNum;
	public string lvlName;
	private bool flagUnavailable;
	
	public onClick_loadLevel()
	{
		// A single space is the marker touch tests for; any other value is loaded as a scene name.
		lvlName = " ";
	}
	
	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void touch()
	{
		if (flagUnavailable)
		{
			return;
		}
		if (lvlName == " ")
		{
			GameObject.Find("Managers").SendMessage("loading");
			// Example: lvlNum 7 loads scene s7.
			Application.LoadLevel("s" + lvlNum);
		}
		else
		{
			GameObject.Find("Managers").SendMessage("loading");
			Application.LoadLevel(lvlName);
		}
	}

	public virtual void setUnavailable(bool yesNo)
	{
		flagUnavailable = yesNo;
	}
}
