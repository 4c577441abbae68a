/*
 * Toggles a GUITexture button between active and disabled on each touch and tells the person
 * object the new state through "setFlagButtonHigherClicked". zero(0) switches it to a separate
 * texture.
 */
using System;
using UnityEngine;

[Serializable]
public class onClickButtonHigher : MonoBehaviour
{
	public GameObject person;
	public Texture2D disabledTex;
	public Texture2D activeTex;
	public Texture2D zeroTex;
	
	private bool flagActive = true;
	private bool zeroJumps = false;
	
	
	public virtual void Start()
	{
		if (flagActive)
		{
			guiTexture.texture = activeTex;
		}
	}

	public virtual void Update()
	{

	}
	
	public virtual void touch()
	{
		if (flagActive)
		{
			// The message carries the state after the toggle, so deactivating sends false.
			person.SendMessage("setFlagButtonHigherClicked", false);
			guiTexture.texture = disabledTex;
			flagActive = false;
		}
		else
		{
			person.SendMessage("setFlagButtonHigherClicked", true);
			// When reactivated, the zero texture wins if zero(0) was the last report.
			if (zeroJumps)
				guiTexture.texture = zeroTex;
			else
				guiTexture.texture = activeTex;
			flagActive = true;
		}
	}

	public virtual void zero(int num)
	{
		// A count of 0 shows zeroTex even while disabled; any other count restores the texture
		// that matches flagActive.
		if (num == 0)
		{
			guiTexture.texture = zeroTex;
			zeroJumps = true;
		}
		else if (flagActive)
		{
			guiTexture.texture = activeTex;
			zeroJumps = false;
		}
		else
		{
			guiTexture.texture = disabledTex;
			zeroJumps = false;
		}
	}
}
