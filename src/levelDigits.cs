using UnityEngine;

public class levelDigits : MonoBehaviour {

	public int butNum = 0;
	private GameObject digits;
	
	public  Camera cam;
	
	public bool setCamGUI = false;
	
	private bool flagBeganOnThisTexture;

	private Vector3 cursorPosition;

	private bool flagIsUnavailable = false;
	
	GameObject guiButtonBuyLevel;
	

	
	public virtual void Awake (){
	// Only the last child is kept as digits, and every child is asked to draw the level number.
	foreach (Transform child in transform) {//child is your child transform
  		child.SendMessage("drawSpriteDigits",butNum.ToString());
  		digits = child.gameObject;
	}
	}
	
	public virtual void Start (){
		
		
		guiButtonBuyLevel = GameObject.Find("guiButtonBuyLevel");
		
		// A GUI camera is looked up by name only when setCamGUI is set and no camera was assigned.
		if(cam==null && setCamGUI==false)
		cam = Camera.main;
		else if(cam==null && setCamGUI==true)cam = GameObject.Find("CameraGUI").camera;
		
		// Red marks levels whose stored state is 2 while timed mode is on.
		if(PlayerPrefs.GetInt("s"+butNum)==2 && PlayerPrefs.GetInt("TimedMode")==1)
			GetComponent<SpriteRenderer>().color = Color.red;

		
		setButState();
	}
	
	
	
	public virtual void setButState (){
		// A negative stored state means locked: the button and its digits are dimmed and all input
		// is ignored.
		if(PlayerPrefs.GetInt("s"+butNum)<0)
		{
			float alpha = 0.2F;
			// apply the change for real
			Color color=gameObject.GetComponent<SpriteRenderer>().color;
			color.a=alpha;
			gameObject.GetComponent<SpriteRenderer>().color=color;
			
			// apply the change for real
		
			foreach (Transform child in digits.transform) {//child is your child transform
  		
  		color=child.GetComponent<SpriteRenderer>().color;
			color.a=0.2F;
			child.GetComponent<SpriteRenderer>().color=color;
			}
			flagIsUnavailable=true;
		}
	}
	
	
	public virtual void Update (){
		
		if(flagIsUnavailable)
			return;
		
		if (Input.touchCount > 0)
		{
			// get the touch that exists at position 0 (should always be the first one since we are checking for 1 touch at any given time) this may need to be changed if the input is done via gui.
			var touch = Input.touches[0];
			// Touch screen positions are converted through this camera, so it must be the one
			// rendering the button.
			Vector3 wp = cam.ScreenToWorldPoint(touch.position);
			Vector2 touchPos = new Vector2(wp.x,wp.y);
			
			// A press counts only if it began on this collider; sliding off cancels it and resets
			// the colour.
			if(touch.phase == TouchPhase.Began)
	    	{
	    		//if i touch this object
	    		if(collider2D == Physics2D.OverlapPoint(touchPos))
	    		{
	    			//set the sprite to the pressed version and set the flag to know that the touch began on this texture and not just moved to this texture
	    			flagBeganOnThisTexture = true;
	    			GetComponent<SpriteRenderer>().color=Color.gray;
	    			
	    		}
	    	} else if(touch.phase == TouchPhase.Moved) //if moving the finger
	    	{
	    		//if i touch this object
	    		if(collider2D != Physics2D.OverlapPoint(touchPos) && flagBeganOnThisTexture)
	    		{
	    			flagBeganOnThisTexture = false;
		    
	    			GetComponent<SpriteRenderer>().color=Color.white;
	    		}
	    	}
	    	else if(touch.phase == TouchPhase.Ended && flagBeganOnThisTexture) //if i lift the finger
	    	{
	    		flagBeganOnThisTexture = false;
	    		gameObject.SendMessage("touch");
	    		GetComponent<SpriteRenderer>().color=Color.white;
	    	} else if(touch.phase == TouchPhase.Canceled && flagBeganOnThisTexture) //a still finger keeps the press; a cancelled one drops it
	    	{
	    		flagBeganOnThisTexture = false;
	    		
	    		GetComponent<SpriteRenderer>().color=Color.white;
	    	}
	    	
		}
	}

	public virtual void touch (){
		if(flagIsUnavailable)
			return;
		
		// Levels up to 11 are always free; higher ones need a purchase or the global unlock flag.
		if(butNum>11)
		{

		if(EncryptedPlayerPrefs.GetInt("_lvlBOUGHT_"+butNum,0)==1 || EncryptedPlayerPrefs.GetInt("_UNLOCKED_")==1)
		{
		GameObject.Find("Managers").SendMessage("loading");
		Application.LoadLevel("s"+butNum);
		}
		else{
		// Moving the buy button to y 0 brings it on screen and gives it this level number.
		Vector3 pos = guiButtonBuyLevel.transform.position;
		pos.y = 0;
		guiButtonBuyLevel.transform.position=pos;
		
		guiButtonBuyLevel.SendMessage("setLvlNum",butNum);
		GameObject.Find("Managers").SendMessage("hideShowNEWSPRITEGUI",true);
		}
		}
		else{
		GameObject.Find("Managers").SendMessage("loading");
		Application.LoadLevel("s"+butNum);		
		}
	}
}
