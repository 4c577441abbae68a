/*
 * Spends 3 from the encrypted _ZEDS_ balance to unlock and open level lvlNum, which setLvlNum must
 * supply first.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_buyLevel : MonoBehaviour
{
	private int lvlNum;
	
	public virtual void touch()
	{
		if (EncryptedPlayerPrefs.GetInt("_ZEDS_", 0) >= 3)
		{
			// Example: a balance of 5 becomes 2, _lvlBOUGHT_7 is set to 1 for level 7 and scene s7
			// loads. A balance below 3 opens sBuyCoins instead.
			EncryptedPlayerPrefs.SetInt("_ZEDS_", EncryptedPlayerPrefs.GetInt("_ZEDS_", 0) - 3);
			EncryptedPlayerPrefs.SetInt("_lvlBOUGHT_" + lvlNum, 1);
			GameObject.Find("Managers").SendMessage("loading");
			Application.LoadLevel("s" + lvlNum);
			UnityEngine.Object.Destroy(this.gameObject);
		}
		else
		{
			GameObject.Find("Managers").SendMessage("loading");
			Application.LoadLevel("sBuyCoins");
		}
	}

	public virtual void setLvlNum(int _num)
	{
		lvlNum = _num;
	}
}
