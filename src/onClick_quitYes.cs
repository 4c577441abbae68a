/*
 * Quit confirmation button whose touch calls Application.Quit to close the application.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_quitYes : MonoBehaviour
{
	
	public virtual void Start()
	{
	}

	public virtual void touch()
	{
		Application.Quit();
	}
}
