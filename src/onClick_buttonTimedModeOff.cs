/*
 * Off-state counterpart of the timed-mode button. At start it swaps to buttonOn when TimedMode is
 * 1.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonTimedModeOff : MonoBehaviour
{
	private GameObject managers;
	public GameObject buttonOn;
	
	public virtual void Start()
	{
		if (PlayerPrefs.GetInt("TimedMode") == 0)
		{
			PlayerPrefs.SetInt("TimedMode", -1);
		}
		this.managers = GameObject.Find("Managers");
		if (PlayerPrefs.GetInt("TimedMode") == 1)
		{
			this.buttonOn.active = true;
			this.gameObject.active = false;
		}
	}

	public virtual void touch()
	{
		// Scans keys s1, s2 and so on until the first one below 1, so i is that key's number, or
		// 101 if all hundred are at least 1. Example: s1 to s49 set and s50 unset gives i = 50,
		// which passes the test below. Stopping at s30 gives 30 and opens sDialogTimedMode
		// instead.
		int i = 1;
		while (i <= 100)
		{
			if (PlayerPrefs.GetInt("s" + i) < 1)
			{
				break;
			}
			i++;
		}
		if (i > 49)
		{
			PlayerPrefs.SetInt("TimedMode", 1);
			this.buttonOn.active = true;
			this.gameObject.active = false;
		}
		else
		{
			GameObject.Find("Managers").SendMessage("loading");
			Application.LoadLevel("sDialogTimedMode");
		}
	}
}
