/*
 * Turns a horizontal swipe of the first touch into one "moveGroup" message per gesture. The
 * message goes to each of up to six objects that Start caches by name. Update records the x where
 * the touch began and compares later Moved positions against a 100-pixel threshold. flagDoneOnce
 * allows only one move per touch until Ended clears it. While a swipe is active, the children of
 * the first two groups get setFlagUnavailable true, and they are released with false when the
 * touch ends.
 */
using System;
using UnityEngine;

[Serializable]
public class moveGroupsTouch : MonoBehaviour
{
	private GameObject group1;
	private GameObject group2;
	private GameObject group3;
	private GameObject group4;
	private GameObject group5;
	private GameObject group6;
	/// <summary>
	/// Screen x in pixels where the current touch began; only the Began phase sets it.
	/// </summary>
	private float startPos;
	/// <summary>
	/// Set when a swipe fires so that later Moved frames of the same touch send nothing more;
	/// cleared on Ended.
	/// </summary>
	private bool flagDoneOnce;

	public virtual void Start()
	{
		// GameObject.Find gives null when no active object has that name, so missing groups stay
		// null and the checks in Update skip them.
		if (GameObject.Find("Group1")) group1 = GameObject.Find("Group1");
		if (GameObject.Find("Group2")) group2 = GameObject.Find("Group2");
		if (GameObject.Find("Group3")) group3 = GameObject.Find("Group3");
		if (GameObject.Find("Group4")) group4 = GameObject.Find("Group4");
		if (GameObject.Find("Group5")) group5 = GameObject.Find("Group5");
		if (GameObject.Find("Group6")) group6 = GameObject.Find("Group6");
	}
	
	public virtual void Update()
	{
		if (Input.touchCount > 0)
		{			
			// Only the first touch is read; any other fingers are ignored.
			var touch = Input.touches[0];

			if (touch.phase == TouchPhase.Began)
			{
				startPos = touch.position.x;
			}
			else if (touch.phase == TouchPhase.Moved)
			{
				if (group1) print ("Moved group1 pos:" + group1.transform.position.x + "   flagDoneOnce: " + flagDoneOnce);
				
				// Example: the touch begins at x 500. At 380 the difference is 120 > 100, so the
				// groups move left. At 620 it is -120 < -100, so they move right. Anything in
				// between sends nothing yet, so the same touch can still fire once it crosses the
				// threshold.
				if (startPos - touch.position.x > 100 && !flagDoneOnce)
				{
					flagDoneOnce = true;
					
					if (group1)
					{//left
						group1.SendMessage("moveGroup", "left");
						foreach (Transform child in group1.transform)
						{
							child.SendMessage("setFlagUnavailable", true);
						}
					}
					
					if (group2)
					{//left
						group2.SendMessage("moveGroup", "left");
						foreach (Transform child in group2.transform)
						{
							child.SendMessage("setFlagUnavailable", true);
						}
					}
					
					if (group3)
					{//left
						group3.SendMessage("moveGroup", "left");
					}
					
					if (group4)
					{//left
						group4.SendMessage("moveGroup", "left");
					}
					
					if (group5)
					{//left
						group5.SendMessage("moveGroup", "left");
					}
					
					if (group6)
					{//left
						group6.SendMessage("moveGroup", "left");
					}
				}
				
				else if (startPos - touch.position.x < -100 && !flagDoneOnce)
				{
					flagDoneOnce = true;
					
					if (group1)
					{//right
						foreach (Transform child in group1.transform)
						{
							child.SendMessage("setFlagUnavailable", true);
						}
						group1.SendMessage("moveGroup", "right");
					}
					
					if (group2)
					{//right
						foreach (Transform child in group2.transform)
						{
							child.SendMessage("setFlagUnavailable", true);
						}
						group2.SendMessage("moveGroup", "right");
					}
					
					if (group3)
					{//right
						group3.SendMessage("moveGroup", "right");
					}
					
					if (group4)
					{//right
						group4.SendMessage("moveGroup", "right");
					}
					
					if (group5)
					{//right
						group5.SendMessage("moveGroup", "right");
					}
					
					if (group6)
					{//right
						group6.SendMessage("moveGroup", "right");
					}
				}
			}
			else if (touch.phase == TouchPhase.Ended)
			{
				flagDoneOnce = false;
				
				// Only the children of groups 1 and 2 were flagged during the swipe, so only they
				// are released here.
				if (group1)
				{
					foreach (Transform child in group1.transform)
					{
						child.SendMessage("setFlagUnavailable", false);
					}
				}
				if (group2)
				{
					foreach (Transform child in group2.transform)
					{
						child.SendMessage("setFlagUnavailable", false);
					}
				}
			}
		}
	}
	
}
