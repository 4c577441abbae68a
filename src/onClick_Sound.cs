/*
 * Toggles game sound, saved in the SOUND pref as 1 for on and -1 for off, with no stored value
 * counting as on. Start shows the matching sprite and finds MUSIC. touch flips the pref, swaps the
 * sprite, stops or plays MUSIC's AudioSource and sets the global listener volume to 0 or 1.
 */
using UnityEngine;

[System.Serializable]
public class onClick_Sound : MonoBehaviour {
public Sprite soundIsOffSprite;
public Sprite soundIsOnSprite;
private GameObject MUSIC;
public virtual void  Start (){
if(PlayerPrefs.GetInt("SOUND", 1)==1)
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = soundIsOnSprite; else
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = soundIsOffSprite;
MUSIC = GameObject.Find("MUSIC");
}
public virtual void  touch (){
if(PlayerPrefs.GetInt("SOUND", 1)==1)
{
PlayerPrefs.SetInt("SOUND", -1);
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = soundIsOffSprite;
((AudioSource) MUSIC.GetComponent(typeof(AudioSource))).Stop();
AudioListener.volume = 0;
}
else
{
PlayerPrefs.SetInt("SOUND", 1);
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = soundIsOnSprite;
((AudioSource) MUSIC.GetComponent(typeof(AudioSource))).Play();
AudioListener.volume = 1;
}
}
}
