/*
 * Each touch asks "Managers" to load the next level. After setUnavailable dims the button to 0.2
 * alpha and sets the flag, touches do nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonNextLvl : MonoBehaviour
{
	private GameObject managers;
	private bool flagUnavailable = false;

	public virtual void Start()
	{
		managers = GameObject.Find("Managers");
	}
	
	public virtual void touch()
	{
		if (flagUnavailable) return;
		
		managers.SendMessage("loadNextLvl");
	}
	
	public virtual void setUnavailable()
	{
		float alpha = 0.2f;
		Color c = guiTexture.color;
		c.a = alpha;
		
		guiTexture.color = c;
		flagUnavailable = true;
	}
}
