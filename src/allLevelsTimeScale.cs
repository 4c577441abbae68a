/*
 * Resets state when its level starts: time scale back to 1, tutorial keys of levels s1 to s17 set
 * to 1, and the loaded level name stored under CURRENTLVL. Encrypted values then seed a
 * first-launch balance and, when _NOADS_ is 1, set TUTORIAL to 1.
 */
using System;

[Serializable]
public class allLevelsTimeScale : UnityEngine.MonoBehaviour
{
    public virtual void Start()
    {
        UnityEngine.Time.timeScale = 1;
        // A value of 1 lets adsLoad.showTutorial spawn that level's tutorial once more.
        UnityEngine.PlayerPrefs.SetInt("s1Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s2Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s3Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s4Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s5Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s6Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s7Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s8Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s9Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s10Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s11Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s12Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s13Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s14Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s15Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s16Tutorial", 1);
        UnityEngine.PlayerPrefs.SetInt("s17Tutorial", 1);
        UnityEngine.PlayerPrefs.SetString("CURRENTLVL", UnityEngine.Application.loadedLevelName);
        // Only on first launch, lifts _ZEDS_ to at least 5: a balance of 2 becomes 5, one of 8
        // stays 8.
        if (EncryptedPlayerPrefs.GetInt("_FIRSTLAUNCH_", 0) != 1)
        {
            EncryptedPlayerPrefs.SetInt("_FIRSTLAUNCH_", 1);
            if (EncryptedPlayerPrefs.GetInt("_ZEDS_") < 5)
                EncryptedPlayerPrefs.SetInt("_ZEDS_", 5);
        }
        if (EncryptedPlayerPrefs.GetInt("_NOADS_", 0) == 1)
            UnityEngine.PlayerPrefs.SetInt("TUTORIAL", 1);
    }

    public virtual void Update()
    {}
}
