using System;

[Serializable]
public class doNotDestroy : UnityEngine.MonoBehaviour
{
    public virtual void Awake()
    {
        UnityEngine.Object.DontDestroyOnLoad(base.transform.gameObject);
        // The first copy renames itself MUSIC, so copies arriving with later scenes find it and
        // destroy themselves.
        if ((bool)UnityEngine.GameObject.Find("MUSIC")) UnityEngine.Object.Destroy(base.gameObject);
        else base.gameObject.name = "MUSIC";
    }

    public virtual void Start()
    {
        // A SOUND of -1 stops the music.
        if (UnityEngine.PlayerPrefs.GetInt("SOUND") == -1) ((UnityEngine.AudioSource)base.gameObject.GetComponent(typeof(UnityEngine.AudioSource))).Stop();
    }

    public virtual void Update()
    {
    }
}
