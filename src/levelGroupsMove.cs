/*
 * Scrolls the object this script sits on one unit left or right, bounded by the scene objects
 * Group1 up to the highest numbered GroupN found. Start records the starting x and finds both end
 * groups. moveGroup checks the bound for the chosen side and starts moveObject, which eases the
 * transform to the target over half a second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class levelGroupsMove : MonoBehaviour {
private GameObject groupFirst;
private GameObject groupLast;
private float scrWidth;
private float xPos;
private float touchStartPos;
private bool flagIsMoving = false;
public virtual void  Start (){
scrWidth = Screen.width;
xPos = transform.position.x;
groupFirst = GameObject.Find("Group1");
// Counts upward from Group1 until a name is missing, so with Group1 to Group4 present _last ends
// at 4; a gap in the numbering stops the count early.
int _last = 1;
while(true)
if(GameObject.Find("Group"+(_last+1))) _last++; else break;
groupLast = GameObject.Find("Group"+_last);
print("last group: "+groupLast.name);
}
/// <summary>
/// Targets are built from xPos rather than the live position, so each step lands one whole unit
/// from where the previous move ended.
/// </summary>
public virtual void  moveGroup ( string leftRight  ){
// дальше левой крайней позиции идти не может
if(leftRight == "left") {
  if(groupLast.transform.position.x > 0)
StartCoroutine(moveObject(transform, transform.position, new Vector3(xPos-1, transform.position.y, transform.position.z), 0.5f));
}
else if(leftRight == "right")
  if(groupFirst.transform.position.x < 0)
StartCoroutine(moveObject(transform, transform.position, new Vector3(xPos+1, transform.position.y, transform.position.z), 0.5f));
}

public virtual IEnumerator  moveObject ( Transform  thisTransform , Vector3  startPos , Vector3  endPos , float  time  ){
// A call while a move is running ends at once, so taps made during the half second are dropped.
if(flagIsMoving) yield break;
flagIsMoving = true;
float i = 0.0f;
float rate = 1.0f/time;
while (i < 1.0f) {
	if(thisTransform == null) yield break;
	i += Time.deltaTime * rate;
	thisTransform.position = Vector3.Lerp(startPos, endPos, i);

	yield return null;
}
// Stores where the move ended, so the next step of 1 starts from there.
xPos = transform.position.x;
flagIsMoving = false;
}
}
