/*
 * Drives a pair of scroll buttons that slide GROUPS in steps of 50 between x 0 and x -100. Start
 * loops forever, every 0.1 seconds dimming the left button to alpha 0.2 at x 0 and the right
 * button at x -100. touch picks the direction from the button's name and starts a one-second
 * slide, during which both buttons are told through setFlagIsMoving to ignore touches.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelsScroll : MonoBehaviour {
public GameObject GROUPS;
// кнопки соответствующие этим действиям можно отключать. для этого подчиненным кнопкам передается сообщение setFlagIsMoving, затем эти кнопки отключаются и с помощью корутины они включаются по истечении flagIsMoving
public GameObject buttonLeft;
public GameObject buttonRight;

private bool flagIsMoving;

public virtual IEnumerator  Start (){
while(true) {
SpriteRenderer spriteRenderer = (SpriteRenderer) gameObject.GetComponent(typeof(SpriteRenderer));
Color color = spriteRenderer.color;
// Lerp clamps its factor to 1, so the last frame of a slide lands exactly on the target and these
// exact float comparisons can match.
if(GROUPS.transform.position.x==0 && gameObject.name=="button_LevelsScrollLeft")
color.a = 0.2f; else
if(GROUPS.transform.position.x==-100 && gameObject.name=="button_LevelsScrollRight")
color.a = 0.2f; else color.a = 1;
spriteRenderer.color = color;
yield return new WaitForSeconds (0.1f);
}
}

public virtual void  touch (){
if(flagIsMoving) return;
// Any object not named button_LevelsScrollLeft is treated as the right button.
string direction = (gameObject.name=="button_LevelsScrollLeft")? "left": "right";
Vector3 endPos;
if(direction=="right")
if(GROUPS.transform.position.x!=-100) {
endPos = new Vector3((GROUPS.transform.position.x-50), GROUPS.transform.position.y, GROUPS.transform.position.z);
StartCoroutine(moveObject(GROUPS.transform, GROUPS.transform.position, endPos, 1.0f));
return;
}
if(direction=="left")
if(GROUPS.transform.position.x!=0) {
endPos = new Vector3((GROUPS.transform.position.x+50), GROUPS.transform.position.y, GROUPS.transform.position.z);
StartCoroutine(moveObject(GROUPS.transform, GROUPS.transform.position, endPos, 1.0f));
}
}

public virtual IEnumerator  moveObject ( Transform  thisTransform , Vector3  startPos , Vector3  endPos , float  time  ){
if(flagIsMoving) yield break;
// Both buttons, this one included, receive the flag, so neither can start an overlapping slide
// until both are cleared at the end.
buttonLeft.SendMessage("setFlagIsMoving", true);
buttonRight.SendMessage("setFlagIsMoving", true);
float i = 0.0f;
float rate = 1.0f/time;
while (i < 1.0f) {
	if(thisTransform == null) yield break;
	i += Time.deltaTime * rate;
	thisTransform.position = Vector3.Lerp(startPos, endPos, i);

	yield return null;
}
buttonLeft.SendMessage("setFlagIsMoving", false);
buttonRight.SendMessage("setFlagIsMoving", false);
}
public virtual void  setFlagIsMoving ( bool  trueFalse  ){
if(trueFalse) flagIsMoving = true; else flagIsMoving = false;
}
}
