/*
 * On-state button of the TimedMode preference, where 1 is on, -1 is off and an unset 0 becomes -1.
 * When the mode is off it hides itself in favour of buttonOff; touching it turns the mode off.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonTimedMode : MonoBehaviour
{
	private GameObject managers;
	public GameObject buttonOff;
	
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("TimedMode") == 0)
		{
			PlayerPrefs.SetInt("TimedMode", -1);
		}
		this.managers = GameObject.Find("Managers");
		if (PlayerPrefs.GetInt("TimedMode") == -1)
		{
			this.buttonOff.active = true;
			this.gameObject.active = false;
		}
	}

	public virtual void touch()
	{
		PlayerPrefs.SetInt("TimedMode", -1);
		this.buttonOff.active = true;
		this.gameObject.active = false;
	}
}
