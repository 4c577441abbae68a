/*
 * Buys one level of upgrade 1 for 3 from the _ZEDS_ balance in encrypted prefs and asks Managers
 * to redraw it; with fewer than 3 it loads sBuyCoins.
 */
using UnityEngine;

[System.Serializable]
public class onClick_Upgrade1 : MonoBehaviour {
private GameObject manager; 
public virtual void  Start (){
manager = GameObject.Find("Managers");
}
public virtual void  touch (){
 int i = EncryptedPlayerPrefs.GetInt("_ZEDS_", 0);
 if(i>=3) {
 	EncryptedPlayerPrefs.SetInt("_UPGRADE1_", EncryptedPlayerPrefs.GetInt("_UPGRADE1_", 0)+1);
	EncryptedPlayerPrefs.SetInt("_ZEDS_", EncryptedPlayerPrefs.GetInt("_ZEDS_", 0)-3);
manager.SendMessage("upgrade1Draw");
 }
 else Application.LoadLevel("sBuyCoins");
}
}
