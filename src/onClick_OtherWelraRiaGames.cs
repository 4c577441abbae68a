/*
 * On touch, opens the developer's store page through Application.OpenURL.
 */
using UnityEngine;

[System.Serializable]
public class onClick_OtherWelraRiaGames : MonoBehaviour {
public virtual void  Start (){
}
public virtual void  touch (){
Application.OpenURL("https://play.google.com/store/apps/developer?id=WelraRia");
}
}
