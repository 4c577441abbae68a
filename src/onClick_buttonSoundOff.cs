/*
 * Mirror of the sound-on button. It shows only while SOUND is -1. Touch stores 1, replays the
 * MUSIC object's audio, sets the listener volume to 1 and re-enables the sibling named
 * guiButtonSound before hiding itself.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonSoundOff : MonoBehaviour
{
	private GameObject soundOn;
	private GameObject MUSIC;
	
	public virtual void Start()
	{
		// Logs the stored value before an unset key is defaulted, so a first run prints 0.
		print("SOUND is: " + PlayerPrefs.GetInt("SOUND"));
		if (PlayerPrefs.GetInt("SOUND") == 0)
		{
			PlayerPrefs.SetInt("SOUND", 1);
		}
		foreach (Transform child in this.transform.parent)
		{
			if (child.name == "guiButtonSound")
			{
				this.soundOn = child.gameObject;
			}
		}
		// While sound is on, the off button is hidden and volume is forced to full.
		if (PlayerPrefs.GetInt("SOUND") == 1)
		{
			this.gameObject.active = false;
			AudioListener.volume = 1;
		}
		MUSIC = GameObject.Find("MUSIC");
	}

	public virtual void OnEnable()
	{
		foreach (Transform child in this.transform.parent)
		{
			if (child.name == "guiButtonSound")
			{
				this.soundOn = child.gameObject;
			}
		}
		if (PlayerPrefs.GetInt("SOUND") == 1)
		{
			this.gameObject.active = false;
			AudioListener.volume = 1;
		}
		MUSIC = GameObject.Find("MUSIC");
	}

	public virtual void Update()
	{
	}

	public virtual void touch()
	{
		PlayerPrefs.SetInt("SOUND", 1);
		((AudioSource)MUSIC.GetComponent(typeof(AudioSource))).Play();
		AudioListener.volume = 1;
		this.soundOn.active = true;
		this.gameObject.active = false;
	}
}
