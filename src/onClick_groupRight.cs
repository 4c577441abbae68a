/*
 * Right arrow counterpart that caches the same Group1 to Group6 objects and tells each one present
 * to moveGroup left. Unlike the left arrow it has no cooldown, so every touch sends the message
 * again.
 */
using System;
using UnityEngine;

[Serializable]
public class onClick_groupRight : MonoBehaviour
{
	private GameObject group1;
	private GameObject group2;
	private GameObject group3;
	private GameObject group4;
	private GameObject group5;
	private GameObject group6;
	
	public virtual void Start()
	{
		// Each successful lookup runs Find twice. A group that is absent leaves its field null.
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

	public virtual void touch()
	{
		// Unity's object truth test skips null and destroyed groups alike.
		if (this.group1)
		{
			this.group1.SendMessage("moveGroup", "left");
		}
		if (this.group2)
		{
			this.group2.SendMessage("moveGroup", "left");
		}
		if (this.group3)
		{
			this.group3.SendMessage("moveGroup", "left");
		}
		if (this.group4)
		{
			this.group4.SendMessage("moveGroup", "left");
		}
		if (this.group5)
		{
			this.group5.SendMessage("moveGroup", "left");
		}
		if (this.group6)
		{
			this.group6.SendMessage("moveGroup", "left");
		}
	}
}
