/*
 * Keeps one music object alive across scene loads, and stops its audio when the saved SOUND
 * setting is -1.
 */
using System;

[Serializable]
public class doNotDestroy : UnityEngine.MonoBehaviour
{
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(gameObject);
        // The first copy renames itself MUSIC, so a copy loaded later finds that name and destroys
        // itself.
        if (UnityEngine.GameObject.Find("MUSIC")) UnityEngine.Object.Destroy(gameObject);
        else gameObject.name = "MUSIC";
    }

    public virtual void Start()
    {
        if (UnityEngine.PlayerPrefs.GetInt("SOUND") == -1) ((UnityEngine.AudioSource)gameObject.GetComponent(typeof(UnityEngine.AudioSource))).Stop();
    }

    public virtual void Update()
    {
    }
}
