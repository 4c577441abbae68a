/*
 * Link button that opens a web page chosen by the name of the object it sits on, so one script
 * serves every social, credit and store link.
 */
using System;
using UnityEngine;

[Serializable]
public class onclick_facebook : MonoBehaviour
{
	
	public virtual void touch()
	{
		// Names are matched exactly and in order. An object with any other name does nothing on
		// touch.
		if (this.gameObject.name == "facebook")
		{
			Application.OpenURL("http://www.facebook.com/pages/WelraRia/100000000000000");
		}
		else if (this.gameObject.name == "twitter")
		{
			Application.OpenURL("https://twitter.com/WelraRia");
		}
		else if (this.gameObject.name == "google")
		{
			Application.OpenURL("https://plus.google.com/100000000000000000000/posts/example");
		}
		else if (this.gameObject.name == "WelraRia")
		{
			Application.OpenURL("http://welraria.example");
		}
		else if (this.gameObject.name == "MusicBy")
		{
			Application.OpenURL("http://composer.example");
		}
		else if (this.gameObject.name == "SoundBible")
		{
			Application.OpenURL("http://soundbible.com");
		}
		else if (this.gameObject.name == "link1")
		{
			Application.OpenURL("http://www.composer.example");
		}
		else if (this.gameObject.name == "link2")
		{
			Application.OpenURL("http://ccmixter.org/people/artist_one/profile");
		}
		else if (this.gameObject.name == "link3")
		{
			Application.OpenURL("http://ccmixter.org/people/artist_two/profile");
		}
		else if (this.gameObject.name == "guiBuyFullVersion")
		{
			// Renaming an object in the scene changes or removes its link, since the name is the
			// only setting.
			Application.OpenURL("https://play.google.com/store/apps/details?id=com.WelraRia.DummyEscape");
		}
	}
}
