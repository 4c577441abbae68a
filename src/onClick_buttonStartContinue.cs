/*
 * Continue button that stays dimmed and inert until the AlreadyPlayed preference holds the string
 * yes. Once it does, touching it asks Managers to show loading and opens the sAllLevels scene.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class onClick_buttonStartContinue : MonoBehaviour
{
	private GameObject managers;
	private bool flagUnavailable;
	
	public virtual void Start()
	{
		this.managers = GameObject.Find("Managers");
		if (PlayerPrefs.GetString("AlreadyPlayed") != "yes")
		{
			this.setUnavailable();
		}
	}

	/// <summary>
	/// Runs as a coroutine that waits one frame before acting. When unavailable it only re-applies
	/// the dim 0.2 alpha.
	/// </summary>
	public virtual IEnumerator touch()
	{
		yield return null;
		if (this.flagUnavailable)
		{
			Color objectColor = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
			objectColor.a = 0.2f;
			((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = objectColor;
		}
		else
		{
			GameObject.Find("Managers").SendMessage("loading");
			Application.LoadLevel("sAllLevels");
		}
	}

	public virtual void setUnavailable()
	{
		Color objectColor = ((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color;
		objectColor.a = 0.2f;
		((SpriteRenderer)this.GetComponent(typeof(SpriteRenderer))).color = objectColor;
		// This flag is the only thing that makes touch refuse to load.
		this.flagUnavailable = true;
	}
}
