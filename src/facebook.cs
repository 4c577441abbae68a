/*
 * Handles a tap on a link button: touch opens a store, social or web page, or loads the credits
 * scene, and for flagged buttons also sends an event to an analytics object when one exists. The
 * flags are tested in a fixed order (rate, social page, developer site, more games), so only the
 * first flag that is set counts; with none set, the GameObject's name picks the target.
 */
using UnityEngine;

public class facebook : MonoBehaviour {
	
	//this is FaceBook
	public bool thisIsFacebook=false;
	//this is MoreGames
	public bool thisIsMoreGames=false;
	//this is WelraRia
	public bool thisIsWelraRia=false;
	public bool thisIsRateUs=false;
	/// <summary>
	/// The three store flags choose the page for the rate and more-games buttons and are tested in
	/// this order; with none set, those buttons open nothing.
	/// </summary>
	public bool GooglePlay=false;
	public bool iOS=false;
	public bool Amazon=false;

	public virtual void touch (){
		if(thisIsRateUs)
		{
			if(GooglePlay)	Application.OpenURL("https://play.google.com/store/apps/details?id=com.WelraRia.DummyEscapeLite");
				else if(iOS)	Application.OpenURL("itms://itunes.com/apps/TruckTrafficControl");
				else if(Amazon)	Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=WelraRia&node=2350149011");
			// The analytics object is looked up twice, and the event is sent even when no store
			// page was opened.
			if( GameObject.Find("MyGoogleAnalytics")) GameObject.Find("MyGoogleAnalytics").SendMessage("START_RateButton");

		}
		else if(thisIsFacebook)
		{
			Application.OpenURL("https://www.facebook.com/pages/WelraRia/426484560728810");
			if( GameObject.Find("MyGoogleAnalytics")) GameObject.Find("MyGoogleAnalytics").SendMessage("START_LikeButton");
		}
		else if(thisIsWelraRia)
		{
			Application.OpenURL("http://www.welraria.com");
			if( GameObject.Find("MyGoogleAnalytics")) GameObject.Find("MyGoogleAnalytics").SendMessage("START_WelraRia");
		}
		else if(thisIsMoreGames)
	    {
			if(thisIsMoreGames && GooglePlay)	Application.OpenURL("https://play.google.com/store/apps/developer?id=WelraRia");
			else if(thisIsMoreGames && iOS)	Application.OpenURL("https://itunes.apple.com/us/artist/indie-developer/id589809391?l=en");
			else if(thisIsMoreGames && Amazon)	Application.OpenURL("http://www.amazon.com/s/ref=bl_sr_mobile-apps?_encoding=UTF8&field-brandtextbin=WelraRia&node=2350149011");
			if( GameObject.Find("MyGoogleAnalytics")) GameObject.Find("MyGoogleAnalytics").SendMessage("START_MoreGames");
		}	
		else if(gameObject.name=="MusicBy")
		{
			Application.OpenURL("http://musician-site.example");
		}else if(gameObject.name=="SoundBible")
		{
			Application.OpenURL("http://soundbible.com");
		}else if(gameObject.name=="link1")
		{
			Application.OpenURL("http://www.musician-site.example");
		}else if(gameObject.name=="link2")
		{
			Application.OpenURL("http://ccmixter.org/people/artist_one/profile");
		}else if(gameObject.name=="link3")
		{
			Application.OpenURL("http://ccmixter.org/people/artist_two/profile");
		}else if(gameObject.name=="buttonBottom_Buy")
		{
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.WelraRia.DummyEscape");
		}else if(gameObject.name=="buttonBottom_Credits")
		{
			// Loads the credits scene by name, so that scene must be in the build settings.
			Application.LoadLevel("sCredits");
		}

    }
	
}
