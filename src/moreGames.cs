/*
 * Hides its object at start if it is named moreGames; touch opens the developer's store page only
 * when thisIsGoogle is set.
 */
using UnityEngine;

[System.Serializable]
public class moreGames : MonoBehaviour {
public bool thisIsGoogle = false;
public bool thisIsApple = false;
public bool thisIsAmazon = false;
public virtual void  Start (){
if(gameObject.name=="moreGames")
gameObject.active = false;
}
public virtual void  touch (){
if(thisIsGoogle)
Application.OpenURL("https://play.google.com/store/apps/developer?id=WelraRia");
}
}
