/*
 * Buys one level of upgrade 2 for 3 from the _ZEDS_ balance in encrypted prefs and asks Managers
 * to redraw it; with fewer than 3 it loads sBuyCoins.
 */
using UnityEngine;

[System.Serializable]
public class onClick_Upgrade2 : MonoBehaviour {
private GameObject manager; 
public virtual void  Start (){
manager = GameObject.Find("Managers");
}
public virtual void  touch (){
 int i = EncryptedPlayerPrefs.GetInt("_ZEDS_", 0);
 if(i>=3) {
 	EncryptedPlayerPrefs.SetInt("_UPGRADE2_", EncryptedPlayerPrefs.GetInt("_UPGRADE2_", 0)+1);
	EncryptedPlayerPrefs.SetInt("_ZEDS_", EncryptedPlayerPrefs.GetInt("_ZEDS_", 0)-3);
manager.SendMessage("upgrade2Draw");
 }
 else Application.LoadLevel("sBuyCoins");
}
}
