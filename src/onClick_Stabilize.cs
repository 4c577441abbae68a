/*
 * On touch, sends stabilize to the Person object and turns both stabilize buttons green, then
 * white again after a quarter second.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class onClick_Stabilize : MonoBehaviour {
public GameObject b_stabilize1;
public GameObject b_stabilize2;
private GameObject person;
public virtual void  Start (){
person = GameObject.Find("Person");
}
public virtual IEnumerator  touch (){
person.SendMessage("stabilize");
((SpriteRenderer) b_stabilize1.GetComponent(typeof(SpriteRenderer))).color = Color.green;
((SpriteRenderer) b_stabilize2.GetComponent(typeof(SpriteRenderer))).color = Color.green;
// WaitForSeconds runs on scaled time, so while timeScale is 0 the buttons stay green until time
// resumes.
yield return new WaitForSeconds (0.25f);
((SpriteRenderer) b_stabilize1.GetComponent(typeof(SpriteRenderer))).color = Color.white;
((SpriteRenderer) b_stabilize2.GetComponent(typeof(SpriteRenderer))).color = Color.white;
}
}
