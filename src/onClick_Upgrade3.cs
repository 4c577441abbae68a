/*
 * One-time unlock that costs 100 from the _ZEDS_ balance and sets _UNLOCKED_ to 1. Whenever the
 * unlock is already saved at Start, or right after a purchase, the button fades to alpha 0.2 and
 * setFlagIsUnavailable is sent.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class onClick_Upgrade3 : MonoBehaviour {
private GameObject manager; 
private bool flagUnavailable;
public virtual void  Start (){
manager = GameObject.Find("Managers");
if(EncryptedPlayerPrefs.GetInt("_UNLOCKED_", 0)==1)
{
flagUnavailable = true;
Color color = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color;
color.a = 0.2f;
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color = color;
// SendMessage reaches every script on this object, so any component with setFlagIsUnavailable
// receives the flag.
SendMessage("setFlagIsUnavailable", true);
}
}
public virtual IEnumerator  touch (){
// flagUnavailable is set only in Start, so this check blocks taps only in scenes opened after the
// unlock was saved.
if(flagUnavailable) yield break;
int i = EncryptedPlayerPrefs.GetInt("_ZEDS_", 0);
 if(i>=100) {
 EncryptedPlayerPrefs.SetInt("_UNLOCKED_", 1);
	EncryptedPlayerPrefs.SetInt("_ZEDS_", EncryptedPlayerPrefs.GetInt("_ZEDS_", 0)-100);
// Saves the purchase first and waits one frame before fading the button.
yield return null;
Color color = ((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color;
color.a = 0.2f;
((SpriteRenderer) GetComponent(typeof(SpriteRenderer))).color = color;
SendMessage("setFlagIsUnavailable", true);
 }
 else Application.LoadLevel("sBuyCoins");
}
}
