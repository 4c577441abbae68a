/*
 * Tutorial overlay: on wake it freezes time and lifts the GUI object to y 100. Its touch puts GUI
 * back at y 0, resumes time and destroys the overlay's parent object.
 */
using UnityEngine;

[System.Serializable]
public class onClick_TutSprite : MonoBehaviour {
private float GUIPosY;
public virtual void  Awake (){
Time.timeScale = 0;
Vector3 guiPos = GameObject.Find("GUI").transform.position;
guiPos.y = 100;
GameObject.Find("GUI").transform.position = guiPos;
}
public virtual void  touch (){
Vector3 guiPos = GameObject.Find("GUI").transform.position;
guiPos.y = 0;
GameObject.Find("GUI").transform.position = guiPos;
Time.timeScale = 1;
if(transform.parent.gameObject!=null) Destroy(transform.parent.gameObject);
}
}
