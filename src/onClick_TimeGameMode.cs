/*
 * Toggles timed mode, stored in the TimedMode pref as 1 for on and -1 for off; Start rewrites a
 * missing or zero value to -1 and shows the matching sprite.
 */
using UnityEngine;

[System.Serializable]
public class onClick_TimeGameMode : MonoBehaviour {
public Sprite timeModeIsOffSprite;
public Sprite timeModeIsOnSprite;
private GameObject MUSIC;
public virtual void  Start (){
if(PlayerPrefs.GetInt("TimedMode")==0)
PlayerPrefs.SetInt("TimedMode", -1);
if(PlayerPrefs.GetInt("TimedMode")==1)
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = timeModeIsOnSprite; else
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = timeModeIsOffSprite;
}
public virtual void  touch (){
if(PlayerPrefs.GetInt("TimedMode")==-1) {
int i=1;
// Stops at the first pref from s1 to s100 that is below 1. Turning on needs i above 49, meaning s1
// to s49 are all at least 1; with only s1 to s30 set, i is 31 and the player is sent to
// sDialogTimedMode instead.
for(; i<=100; i++) if(PlayerPrefs.GetInt("s"+i)<1) break;
if(i>49){
PlayerPrefs.SetInt("TimedMode", 1);
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = timeModeIsOnSprite;
} else {
GameObject.Find("Managers").SendMessage("loading");
Application.LoadLevel("sDialogTimedMode");
}
}
else {
PlayerPrefs.SetInt("TimedMode", -1);
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).sprite = timeModeIsOffSprite;
}
}
}
