/*
 * On touch, asks the MyAds object to show a rewarded video.
 */
using UnityEngine;

[System.Serializable]
public class onClick_FreeAdColony : MonoBehaviour {
public virtual void  Start (){
}
public virtual void  touch (){
GameObject.Find("MyAds").SendMessage("ShowRewardedVideo");
}
}
