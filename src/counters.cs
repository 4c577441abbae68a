/*
 * Runs one level from start to finish. Start finds the GUI and player objects by name, draws the
 * level number and gives the starting power-jump count to the GUI and the player. A timer object
 * gets the level length through giveLvlTime and reports the remaining time through getTimeLeft.
 * finishLvl reads that time to grade the level in PlayerPrefs, shows the final time in timed mode
 * and plays the finish sequence. loadNextLvl builds the next scene name from the current one, a
 * letter followed by the level number.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class counters : MonoBehaviour {

	/// <summary>
	/// Starting count, sent to both the GUI and the player in Start.
	/// </summary>
	public int numOfPowerJumps; //on lvl

	public GameObject GUI_PowerJump;
	public GameObject GUI_ButtonNext;

	/// <summary>
	/// Level length handed to the timer by giveLvlTime; 90 by default.
	/// </summary>
	public float lvlTime = 90;

	public bool thisIsDialog = false;
	
	public GameObject FINISH;

	//for GUI
	private GameObject person; //to check that player still exists
	private GameObject levelNum; //to write number
	private GameObject timerMinutes;
	private GameObject timerSeconds;
	private GameObject timerSemicolon;
	private float timeLeft;
	/// <summary>
	/// Set on the first finishLvl call, so any later call returns at once.
	/// </summary>
	private bool flagLevelIsFinished = false;

    public virtual void Start () {
		// Dialog screens skip every lookup, so the private GameObject fields stay unassigned
		// there.
		if (thisIsDialog) return;	//if it's dialog screen let`s return
		print ("status of lvl "+Application.loadedLevelName+": "+PlayerPrefs.GetInt(Application.loadedLevelName));
		person = GameObject.Find ("Person");
		levelNum = GameObject.Find("LevelNum");
		timerMinutes = GameObject.Find ("Minutes");
		timerSeconds = GameObject.Find ("Seconds");
		timerSemicolon = GameObject.Find ("timerSemicolon");

		// Dropping the first character of the scene name gives the digits, e.g. "s7" draws "7";
		// the two named menu scenes have no number to draw.
		if (Application.loadedLevelName != "sSTART" && Application.loadedLevelName != "sAllLevels")
			levelNum.SendMessage ("drawSpriteDigits", Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1));

		setNumOfBullets (numOfPowerJumps);
		person.SendMessage ("setNumOfPowerJumps", numOfPowerJumps);
	}

    public virtual void setNumOfBullets(int num) {
		this.GUI_PowerJump.SendMessage("setNumOfBullets",num);
	}

    public virtual IEnumerator finishLvl()
    {
		if (flagLevelIsFinished) yield break; //if true, this coroutine is already executing
		flagLevelIsFinished = true;
		
		timerMinutes.SendMessage ("stopTimer");
		
		// Waits one frame before reading timeLeft, which only getTimeLeft writes.
		yield return null; //just in case for minor deference between these two values
		
		print ("time: "+timeLeft);
		// A finish with time left grades 2, otherwise 1, and a stored 2 is never lowered; e.g. a
		// stored 1 becomes 2 on a finish with 12 s left.
		if (timeLeft > 0 && PlayerPrefs.GetInt(Application.loadedLevelName) < 2)
			PlayerPrefs.SetInt(Application.loadedLevelName, 2);
		else if (PlayerPrefs.GetInt(Application.loadedLevelName) < 2)
			PlayerPrefs.SetInt(Application.loadedLevelName, 1);
		
		// For "s7" this is 8; a negative value stored under "s8" is raised to 0, and any other
		// value is left as it is.
		int nextLvlNum = int.Parse (Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1))+1;

		if (PlayerPrefs.GetInt ("s"+nextLvlNum) < 0)
			PlayerPrefs.SetInt ("s"+nextLvlNum, 0);

		
		print ("status of lvl "+Application.loadedLevelName+": "+PlayerPrefs.GetInt(Application.loadedLevelName));
		GameObject.Find ("GUI").SetActiveRecursively (false);

		if (PlayerPrefs.GetInt ("TimedMode") == 1) {
			timerMinutes.active = true;
			timerSeconds.active = true;
			timerSemicolon.active = true;
			
			int minutes = 0;
			int seconds = 0;
			string minutesStr = null;
			string secondsStr = null;
			
			// E.g. timeLeft 65.4 gives 1 and 5, drawn as "1" and "05" by the formats below.
			minutes = (int)(timeLeft / 60);
			seconds = (int)(timeLeft % 60);
			
			minutesStr = string.Format("{0:0}", minutes);
			secondsStr = string.Format("{0:00}", seconds);
			
			timerMinutes.SendMessage ("drawDigits", minutesStr);
			timerSeconds.SendMessage ("drawDigits", secondsStr);
			
			Vector3 p = timerMinutes.transform.position;
			p.y = 0.8f;
			timerMinutes.transform.position = p;
			
			p = timerSeconds.transform.position;
			p.y = 0.8f;
			timerSeconds.transform.position = p;
			
			p = timerSemicolon.transform.position;
			p.y = 0.8f;
			timerSemicolon.transform.position = p;
		}
		
		Instantiate (FINISH);
		
		GameObject.Find ("MyAds").SendMessage ("ShowInterstitialOnGameOver");
		
		Transform finishPoint = GameObject.Find ("finishPoint").transform;
		Transform portalShield = GameObject.Find ("PortalShield").transform;
		person.rigidbody.useGravity = false;
		person.rigidbody.drag = 9;
		
		// The trigger is turned off first so that moving the shield does not fire its
		// OnTriggerEnter. It then slides to half the finish point's height over 20 seconds, and
		// the player can still move for 4 more seconds.
		portalShield.collider.enabled = false;
		StartCoroutine(moveObject(portalShield, portalShield.position, new Vector3(finishPoint.position.x,finishPoint.position.y/2,finishPoint.position.z), 20));
		yield return new WaitForSeconds(4);
		person.SendMessage ("setFlagPersonCanMove", false);
		
		Camera.mainCamera.SendMessage ("setFlagDoNotFollow");
		
		// The camera has stopped following, and the player is carried to the finish point over 60
		// seconds.
		StartCoroutine(moveObject(person.transform, person.transform.position, finishPoint.position, 60));
	}

	public virtual IEnumerator moveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
		var i= 0.0f;
		// i grows by deltaTime/time each frame, so time is the duration in seconds: time 20 at 60
		// frames a second takes about 1200 frames.
		var rate= 1.0f/time;
		while (i < 1.0f) {
			i += Time.deltaTime * rate;
			thisTransform.position = Vector3.Lerp(startPos, endPos, i);
			yield return null;
		}
	}

	public virtual void loadNextLvl() {

		// From level 11 on, the next level loads only if it is bought or "_UNLOCKED_" is 1;
		// otherwise the level list opens. Each branch first tells Managers to show its loading
		// screen.
		if (int.Parse (Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1)) >= 11) { //at the end of game...
			if (EncryptedPlayerPrefs.GetInt ("_lvlBOUGHT_"+(int.Parse (Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1))+1), 0) != 1) { //level not bought
				if (EncryptedPlayerPrefs.GetInt("_UNLOCKED_", 0) == 1) { //if true, level selected, so we need to move to the next level
					GameObject.Find ("Managers").SendMessage("loading");
					Application.LoadLevel ("s"+(int.Parse (Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1))+1));
				} else {
					//opens levels window
					GameObject.Find ("Managers").SendMessage("loading");
					Application.LoadLevel ("sAllLevels");
				}
			} else {
				GameObject.Find ("Managers").SendMessage("loading");
				Application.LoadLevel ("s"+(int.Parse (Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1))+1));
			}
		} else {
			//goto new level
			GameObject.Find ("Managers").SendMessage("loading");
			Application.LoadLevel ("s"+(int.Parse (Application.loadedLevelName.Substring(1, Application.loadedLevelName.Length-1))+1));
		}
	}

	//start counting time
    public virtual void giveLvlTime()
    {
		timerMinutes.SendMessage ("getLvlTime", lvlTime);
	}

	//get time from "level_time.js". need to calc second`s star 
    public virtual void getTimeLeft(float _timeLeft)
    {
		timeLeft = _timeLeft;
		print ("finished at: "+_timeLeft);
	}
}
