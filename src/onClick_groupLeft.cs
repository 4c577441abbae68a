/*
 * Left arrow for a paged set of up to six objects named Group1 to Group6. Start caches whichever
 * ones exist, and touch tells each cached group to moveGroup right. A half-second lock then blocks
 * repeated touches while the groups move.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class onClick_groupLeft : MonoBehaviour
{
	private GameObject group1;
	private GameObject group2;
	private GameObject group3;
	private GameObject group4;
	private GameObject group5;
	private GameObject group6;
	private bool doNotTouch;
	
	public virtual void Start()
	{
		// A missing group leaves its field null and is skipped in touch, so a scene may hold fewer
		// than six.
		if (GameObject.Find("Group1"))
		{
			this.group1 = GameObject.Find("Group1");
		}
		if (GameObject.Find("Group2"))
		{
			this.group2 = GameObject.Find("Group2");
		}
		if (GameObject.Find("Group3"))
		{
			this.group3 = GameObject.Find("Group3");
		}
		if (GameObject.Find("Group4"))
		{
			this.group4 = GameObject.Find("Group4");
		}
		if (GameObject.Find("Group5"))
		{
			this.group5 = GameObject.Find("Group5");
		}
		if (GameObject.Find("Group6"))
		{
			this.group6 = GameObject.Find("Group6");
		}
	}

	public virtual void Update()
	{
	}

	public virtual IEnumerator touch()
	{
		if (this.doNotTouch)
		{
			yield break;
		}
		// Unity's object truth test also treats a destroyed group as absent.
		if (this.group1)
		{
			this.group1.SendMessage("moveGroup", "right");
		}
		if (this.group2)
		{
			this.group2.SendMessage("moveGroup", "right");
		}
		if (this.group3)
		{
			this.group3.SendMessage("moveGroup", "right");
		}
		if (this.group4)
		{
			this.group4.SendMessage("moveGroup", "right");
		}
		if (this.group5)
		{
			this.group5.SendMessage("moveGroup", "right");
		}
		if (this.group6)
		{
			this.group6.SendMessage("moveGroup", "right");
		}
		// The lock is raised after the messages go out and is cleared 0.5 s later. Any touch in
		// between ends at the first check.
		doNotTouch = true;
		yield return new WaitForSeconds(0.5f);
		doNotTouch = false;
	}
}
