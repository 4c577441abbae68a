/*
 * Saves the loaded scene's name under CURRENTLVL each time the scene starts.
 */
using System;

[Serializable]
public class heyzapAds : UnityEngine.MonoBehaviour
{
    public bool showBanner;

    public virtual void Start()
    {
        if (showBanner && UnityEngine.PlayerPrefs.GetString("CURRENTLVL") != UnityEngine.Application.loadedLevelName && UnityEngine.PlayerPrefs.GetInt("TUTORIAL") != 1)
        {
        }
        // This is written after the check, so on the next load the check sees the previous scene's
        // name.
        UnityEngine.PlayerPrefs.SetString("CURRENTLVL", UnityEngine.Application.loadedLevelName);
    }

    public virtual void Update()
    {
    }
}
