/*
 * Acts as the sound-on button and stores its state under the SOUND key: 1 means on, -1 means off,
 * and an unset key (read as 0) is changed to 1. Start and each enable find the sibling named
 * guiButtonSoundOff, hide this button and mute the listener when sound is off, and look up the
 * MUSIC object. Touch stops that music and swaps in the sibling.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buttonSound : MonoBehaviour
{
	private GameObject soundOff;
	private GameObject MUSIC;
	
	public virtual void Start()
	{
		// An unset key reads 0, so the first run defaults to sound on.
		if (PlayerPrefs.GetInt("SOUND") == 0)
		{
			PlayerPrefs.SetInt("SOUND", 1);
		}
		foreach (Transform child in this.transform.parent)
		{
			if (child.name == "guiButtonSoundOff")
			{
				this.soundOff = child.gameObject;
			}
		}
		// While sound is off only the off button is shown, and volume is forced to 0.
		if (PlayerPrefs.GetInt("SOUND") == -1)
		{
			this.gameObject.active = false;
			AudioListener.volume = 0;
		}
		MUSIC = GameObject.Find("MUSIC");
	}

	public virtual void OnEnable()
	{
		foreach (Transform child in this.transform.parent)
		{
			if (child.name == "guiButtonSoundOff")
			{
				this.soundOff = child.gameObject;
			}
		}
		if (PlayerPrefs.GetInt("SOUND") == -1)
		{
			this.gameObject.active = false;
			AudioListener.volume = 0;
		}
		MUSIC = GameObject.Find("MUSIC");
	}

	public virtual void Update()
	{
	}

	public virtual void touch()
	{
		// The setting is saved before the swap, so the hidden sibling finds -1 when it is enabled.
		PlayerPrefs.SetInt("SOUND", -1);
		((AudioSource)MUSIC.GetComponent(typeof(AudioSource))).Stop();
		AudioListener.volume = 0;
		this.soundOff.active = true;
		this.gameObject.active = false;
	}
}
