/*
 * Closes the quit dialog by destroying this object and its children, then restores Time.timeScale
 * to 1 so the game runs again.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_quitNo : MonoBehaviour
{
	
	public virtual void Start()
	{
	}

	public virtual void touch()
	{
		foreach (Transform child in this.transform)
		{
			UnityEngine.Object.Destroy(child.gameObject);
		}
		Time.timeScale = 1;
		UnityEngine.Object.Destroy(this.gameObject);
	}
}
