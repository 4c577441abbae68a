/*
 * On touch, sends loading to the Managers object and then reloads the scene that is currently
 * open.
 */
using UnityEngine;

[System.Serializable]
public class onClickButtonRestart : MonoBehaviour {
public virtual void  Start (){
}
public virtual void  Update (){
}
public virtual void  touch (){
GameObject.Find("Managers").SendMessage("loading");
Application.LoadLevel(Application.loadedLevelName);
}
}
