/*
 * One-time reward button: a tap opens the social or review page, saves a persistent done flag and,
 * one second later, adds coins and asks the shop to show a reward dialog. Start fades and disables
 * the button when that flag was already saved.
 */
using UnityEngine;
using System.Collections;

public class freeCoins : MonoBehaviour {

	public bool Like = false;
	public bool LeaveReview = false;
	/// <summary>
	/// Set by Start or by the first tap and never cleared, so each instance pays out at most once.
	/// </summary>
	private bool flagIsUnavailable = false;
	
	
	
	public virtual void Start (){
		if(Like&&EncryptedPlayerPrefs.GetInt("IS_LIKED")==1)
		{
			float alpha = 0.15F;
			// apply the change for real
			Color color=GetComponent<SpriteRenderer>().color;
			color.a=alpha;
			GetComponent<SpriteRenderer>().color=color;
			flagIsUnavailable=true;
			SendMessage("setFlagIsUnavailable",true );
		}
		else if(LeaveReview&&EncryptedPlayerPrefs.GetInt("IS_REVIEWED")==1)
		{
			float alpha = 0.15F;
			// apply the change for real
			Color color=GetComponent<SpriteRenderer>().color;
			color.a=alpha;GetComponent<SpriteRenderer>().color=color;
			flagIsUnavailable=true;
			SendMessage("setFlagIsUnavailable",true );
		}
	}

	public virtual IEnumerator  touch (){
		if(flagIsUnavailable)
			yield break;
		
		if(Like)
		{
			Application.OpenURL ("https://www.facebook.com/pages/WelraRia/426484560728810");
			EncryptedPlayerPrefs.SetInt ("IS_LIKED",1);
			flagIsUnavailable=true;
			if( GameObject.Find("MyGoogleAnalytics")) GameObject.Find("MyGoogleAnalytics").SendMessage("IAP_LikeButton");
			
		}
		else if(LeaveReview)
		{
			Application.OpenURL ("https://play.google.com/store/apps/details?id=com.WelraRia.DummyEscapeLite");
			EncryptedPlayerPrefs.SetInt ("IS_REVIEWED",1);
			flagIsUnavailable=true;
			if( GameObject.Find("MyGoogleAnalytics")) GameObject.Find("MyGoogleAnalytics").SendMessage("IAP_RateButton");
		}
		yield return new  WaitForSeconds (1);
		SendMessage("setFlagIsUnavailable",true );
		// With 10 coins stored, a Like tap leaves 13 and a review tap leaves 15; with neither flag
		// set, nothing is added but the dialog is still requested.
		if(Like)
			EncryptedPlayerPrefs.SetInt("_ZEDS_",EncryptedPlayerPrefs.GetInt("_ZEDS_")+3);
		else if(LeaveReview)
			EncryptedPlayerPrefs.SetInt("_ZEDS_",EncryptedPlayerPrefs.GetInt("_ZEDS_")+5);
		if(GameObject.Find("GM_SHOP"))
			GameObject.Find("GM_SHOP").SendMessage("showRewardDialog");

	}
}
