/*
 * Manages the scene's shared screens. Start creates the loading screen, applies the sound setting
 * and records where two GUI groups sit, so hideShowNEWSPRITEGUI can move them away and back.
 * loading reveals the loading screen and hides those groups, and Escape opens the exit screen.
 */
using UnityEngine;

[System.Serializable]
public class manager : MonoBehaviour {

	public GameObject loadingScreen;
	public GameObject exitScreen;
	
	private GameObject clone;

	private float NEWSPRITEGUI1_PosY; //for hideShowNEWSPRITEGUI()
	private float GROUPS_PosY; //for hideShowNEWSPRITEGUI()

    public virtual void Start () {
		clone = (GameObject)Instantiate(loadingScreen);
		// Only a stored -1 mutes; any other value, including a missing key read as 0, keeps full
		// volume.
		if (PlayerPrefs.GetInt ("SOUND") == -1)
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
		
		if (PlayerPrefs.GetInt ("TimedMode") == 1 && GameObject.Find ("timerHide") != null)
			Destroy (GameObject.Find ("timerHide"));
		
		if (GameObject.Find ("NEWSPRITEGUI1"))
			NEWSPRITEGUI1_PosY = GameObject.Find ("NEWSPRITEGUI1").transform.position.y; //for hideShowNEWSPRITEGUI()
		if (GameObject.Find ("GROUPS"))
			GROUPS_PosY = GameObject.Find ("GROUPS").transform.position.y; //for hideShowNEWSPRITEGUI()
	}

    public virtual void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Instantiate(exitScreen);
			// timeScale 0 pauses time-scaled motion while the exit screen is up.
			Time.timeScale = 0;
		}
	}
	
	//creates loading screen
    public virtual void loading()
    {
		//make sure it`s visible
		Vector3 p = clone.transform.position;
		p.y = 0.5f;
		clone.transform.position = p;
		
		hideShowNEWSPRITEGUI (true);
	}

	//moves all gui below or on position
    public virtual void hideShowNEWSPRITEGUI(bool hideShow)
    {
		// true parks both groups at y 100; false restores the y saved in Start, which stays 0 for
		// a group that was absent then.
		if (hideShow) {
			if (GameObject.Find ("NEWSPRITEGUI1")) {
				Vector3 p = GameObject.Find ("NEWSPRITEGUI1").transform.position;
				p.y = 100;
				GameObject.Find ("NEWSPRITEGUI1").transform.position = p;
			}
			if (GameObject.Find ("GROUPS")) {
				Vector3 p = GameObject.Find ("GROUPS").transform.position;
				p.y = 100;
				GameObject.Find ("GROUPS").transform.position = p;
			}
		} else {
			if (GameObject.Find ("NEWSPRITEGUI1")) {
				Vector3 p = GameObject.Find ("NEWSPRITEGUI1").transform.position;
				p.y = NEWSPRITEGUI1_PosY;
				GameObject.Find ("NEWSPRITEGUI1").transform.position = p;
			}
			if (GameObject.Find ("GROUPS")) {
				Vector3 p = GameObject.Find ("GROUPS").transform.position;
				p.y = GROUPS_PosY;
				GameObject.Find ("GROUPS").transform.position = p;
			}
		}
	}
}
