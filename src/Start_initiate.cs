/*
 * Resets saved progress and opens the sAllLevels scene, either once on first launch through
 * initiateNew or on demand through newGameButton. Start separately asks the MyAds object to show
 * an interstitial. Both reset paths write the same keys, then send loading to Managers before the
 * scene load.
 */
using System;
[Serializable]
public class Start_initiate : UnityEngine.MonoBehaviour
{
	public virtual void Start ()
	{
		UnityEngine.GameObject.Find ("MyAds").SendMessage ("ShowInterstitialOnHomeScreen");
		//Show ad popup
	}
	public virtual void initiateNew ()
	{
		// AlreadyPlayed is written before the reset, so every later call returns at once;
		// newGameButton repeats the reset without this check and leaves SOUND alone.
		if (UnityEngine.PlayerPrefs.GetString ("AlreadyPlayed") != "yes")
			UnityEngine.PlayerPrefs.SetString ("AlreadyPlayed", "yes");
		else
			return;
		UnityEngine.PlayerPrefs.SetInt ("SOUND", 1);
		for (int levelIndex = 1; levelIndex <= 100; levelIndex++) {
			UnityEngine.PlayerPrefs.SetInt ("s" + levelIndex, -1);
		}
		UnityEngine.PlayerPrefs.SetInt ("s1", 0);
		UnityEngine.PlayerPrefs.SetInt ("TimedMode", -1);
		if (EncryptedPlayerPrefs.GetInt ("_ZEDS_", 0) < 5)
			EncryptedPlayerPrefs.SetInt ("_ZEDS_", 5);
		UnityEngine.GameObject.Find ("Managers").SendMessage ("loading");
		UnityEngine.Application.LoadLevel ("sAllLevels");
	}
	public virtual void newGameButton ()
	{
		for (int levelIndex = 1; levelIndex <= 100; levelIndex++) {
			UnityEngine.PlayerPrefs.SetInt ("s" + levelIndex, -1);
		}
		UnityEngine.PlayerPrefs.SetInt ("s1", 0);
		UnityEngine.PlayerPrefs.SetInt ("TimedMode", -1);
		if (EncryptedPlayerPrefs.GetInt ("_ZEDS_", 0) < 5)
			EncryptedPlayerPrefs.SetInt ("_ZEDS_", 5);
		UnityEngine.GameObject.Find ("Managers").SendMessage ("loading");
		UnityEngine.Application.LoadLevel ("sAllLevels");
	}
}
