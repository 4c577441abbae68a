/*
 * On touch, forwards a show-offers message to a plugin object found by name.
 */
using UnityEngine;

[System.Serializable]
public class onClickTapJoyOffers : MonoBehaviour {
public virtual void  Start (){
}
public virtual void  touch (){
GameObject.Find("TapjoyPlugin").SendMessage("showTapJoyOffers");
}
}
