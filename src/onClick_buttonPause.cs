/*
 * On touch, stops Person from moving, freezes time, lifts the GUI object to y 100 and creates a
 * copy of the PAUSE prefab.
 */
using UnityEngine;

[System.Serializable]
public class onClick_buttonPause : MonoBehaviour {
private GameObject pauseScreen;
private GameObject gui;
private GameObject person;
public GameObject PAUSE;
public virtual void  Start (){
pauseScreen = GameObject.Find("GUI_PAUSE");
gui = GameObject.Find("GUI");
person = GameObject.Find("Person");
}
public virtual void  Update (){
}
public virtual void  touch (){
person.SendMessage("setFlagPersonCanMove", false);
Time.timeScale = 0;
Vector3 guiPos = gui.transform.position;
guiPos.y = 100;
gui.transform.position = guiPos;
Instantiate(PAUSE);
}
}
